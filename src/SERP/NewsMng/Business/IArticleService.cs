/*
 * Contract for listing an application's articles, filtered by category codes and sorted as
 * ArticleQueryModel says.
 */
using SERP.NewsMng.Business.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SERP.NewsMng.Business
{
    public interface IArticleService
    {
        Task<List<ArticleModel>> ListAllAsync(Guid applicationId, ArticleQueryModel query);
    }
}

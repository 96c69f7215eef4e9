/*
 * Input for ArticleService: category codes to match, and a property-name sort key prefixed with
 * '-' for descending order.
 */
using System.Collections.Generic;

namespace SERP.NewsMng.Business.Models
{
    public class ArticleQueryModel
    {
        public List<string> CategoryCodes { get; set; }
        public string Sort { get; set; }
    }
}

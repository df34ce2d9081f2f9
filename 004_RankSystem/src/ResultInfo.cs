/*
 * Response envelopes: ResultInfo carries result, description and UserKey, and the generic
 * subclasses add a data payload of one item, one list, or two lists.
 */
using System.Collections.Generic;

namespace RankSystem
{
    public class ResultInfo
    {
        public string result { get; set; }
        public string description { get; set; }

        public string UserKey { get; set; }
    }

    public class ResultList<T> : ResultInfo
    {
        public IList<T> data { get; set; }
    }
    public class ResultList1<T> : ResultInfo
    {
        public IList<T> data { get; set; }

        public IList<T> data1 { get; set; }
    }
    public class ResultModel<T> : ResultInfo
    {
        public T data { get; set; }
    }
}

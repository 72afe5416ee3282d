using System;
using System.Linq;

namespace IronBug.Pagination
{
    public interface IPagedQuery : IQueryable
    {
        /// <summary>
        /// The count of the whole query before paging.
        /// </summary>
        Int32 Total { get; }
    }
}

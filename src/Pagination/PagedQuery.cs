/*
 * Wraps a query as a single page while remembering how many rows the whole query had. Every
 * IQueryable member delegates to the paged query, so further LINQ, such as a projection, runs only
 * over that page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace IronBug.Pagination
{
    public class PagedQuery<T> : IPagedQuery, IQueryable<T>
    {
        private readonly IQueryable<T> query;

        /// <summary>
        /// The page is counted from 1; a projection runs on the page only.
        /// </summary>
        public PagedQuery(IQueryable<T> query, Int32 page, Int32 pageSize)
        {
            Total = query.Count();
            // Page 3 with size 10 skips 20 rows and takes 10.
            this.query = query.Skip((page - 1) * pageSize).Take(pageSize);
        }

        public Int32 Total { get; }

        public Type ElementType => query.ElementType;

        public Expression Expression => query.Expression;

        public IQueryProvider Provider => query.Provider;

        public IEnumerator<T> GetEnumerator() => query.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

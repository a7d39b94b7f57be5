/*
 * Publishes invoices to clients through a LINQ to SQL domain service. GetInvoices returns the
 * table as an unexecuted query, so client paging and sorting become part of the SQL.
 */
namespace PagingIPagedCollectionView.Web.Services
{
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Web.Ria;
    using System.Web.DomainServices.Providers;
    using PagingIPagedCollectionView.Web.Models;

    [EnableClientAccess()]
    public class ChinookDomainService : LinqToSqlDomainService<ChinookModelDataContext>
    {
        public IQueryable<Invoice> GetInvoices()
        {
            return this.DataContext.Invoices;
        }
    }
}

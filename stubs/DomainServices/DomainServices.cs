// Stand-in for the domain-service framework that ChinookDomainService names (System.Web.Ria,
// System.Web.DomainServices.Providers), which no package registry serves. It holds only what the
// service calls.
namespace System.Web.Ria
{
    /// <summary>
    /// Marks a domain service that clients may call.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class EnableClientAccessAttribute : Attribute
    {
    }
}

namespace System.Web.DomainServices.Providers
{
    using System.Data.Linq;

    /// <summary>
    /// A domain service over a LINQ to SQL context, made by TContext's default constructor on
    /// first use and disposed with the service.
    /// </summary>
    public abstract class LinqToSqlDomainService<TContext> : IDisposable
        where TContext : DataContext, new()
    {
        private TContext dataContext;

        protected TContext DataContext
        {
            get
            {
                if (this.dataContext == null)
                {
                    this.dataContext = new TContext();
                }
                return this.dataContext;
            }
        }

        public void Dispose()
        {
            if (this.dataContext != null)
            {
                this.dataContext.Dispose();
            }
        }
    }
}

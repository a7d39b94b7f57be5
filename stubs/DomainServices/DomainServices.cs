// Stand-in for the domain-service framework that ChinookDomainService names (System.Web.Ria,
// System.Web.DomainServices.Providers), which no package registry serves. It holds only what the
// service calls, and the handler that answers GET <Namespace-With-Dashes>-<Type>.svc/<Operation>.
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

namespace System.Web.DomainServices
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.Serialization;
    using System.Web.Compilation;
    using System.Web.Ria;

    /// <summary>
    /// A page of a query's results, with the count of the whole query.
    /// </summary>
    [DataContract(Name = "QueryResultOf{0}", Namespace = "DomainServices")]
    public sealed class QueryResult<T>
    {
        [DataMember]
        public List<T> RootResults { get; set; }

        [DataMember]
        public int TotalCount { get; set; }
    }

    /// <summary>
    /// Answers GET &lt;Namespace-With-Dashes&gt;-&lt;Type&gt;.svc/&lt;Operation&gt;?skip=&amp;take= by calling the
    /// query operation of a service marked [EnableClientAccess] and paging the query it returns
    /// before it runs. Registered for *.svc in Web.config.
    /// </summary>
    public sealed class DomainServiceHttpHandler : IHttpHandler
    {
        public bool IsReusable
        {
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            string typeName = VirtualPathUtility.GetFileName(context.Request.FilePath);
            Type type = BuildManager.GetType(typeName.Substring(0, typeName.Length - ".svc".Length).Replace('-', '.'), false);
            MethodInfo operation = type == null || !type.IsDefined(typeof(EnableClientAccessAttribute), false) ? null
                : type.GetMethod(context.Request.PathInfo.TrimStart('/'), Type.EmptyTypes);
            if (operation == null || !operation.ReturnType.IsGenericType || operation.ReturnType.GetGenericTypeDefinition() != typeof(IQueryable<>))
            {
                throw new HttpException(404, "No such domain service operation.");
            }
            object service = Activator.CreateInstance(type);
            try
            {
                typeof(DomainServiceHttpHandler).GetMethod("Answer", BindingFlags.NonPublic | BindingFlags.Static)
                    .MakeGenericMethod(operation.ReturnType.GetGenericArguments())
                    .Invoke(null, new[] { operation.Invoke(service, null), context });
            }
            finally
            {
                ((IDisposable)service).Dispose();
            }
        }

        private static void Answer<T>(IQueryable<T> query, HttpContext context)
        {
            var result = new QueryResult<T> { TotalCount = query.Count() };
            string skip = context.Request.QueryString["skip"];
            string take = context.Request.QueryString["take"];
            if (skip != null)
            {
                query = query.Skip(int.Parse(skip));
            }
            if (take != null)
            {
                query = query.Take(int.Parse(take));
            }
            result.RootResults = query.ToList();
            context.Response.ContentType = "text/xml";
            new DataContractSerializer(typeof(QueryResult<T>)).WriteObject(context.Response.OutputStream, result);
        }
    }
}

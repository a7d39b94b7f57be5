/*
 * LINQ to SQL data context for the Chinook database. It exposes the Invoice table as a queryable
 * Table, whose rows are mapped by the attributes on the Invoice class.
 */
namespace PagingIPagedCollectionView.Web.Models
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Linq.Expressions;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="Chinook")]
	public class ChinookModelDataContext : global::System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// Every constructor that takes no mapping source of its own shares this one, so those
		/// contexts take column mappings from attributes on the mapped classes.
		/// </summary>
		private static global::System.Data.Linq.Mapping.MappingSource mappingSource = new global::System.Data.Linq.Mapping.AttributeMappingSource();
		
		/// <summary>
		/// Reads the ChinookConnectionString entry from configuration. If that entry is absent, the
		/// indexer yields null and reading ConnectionString throws.
		/// </summary>
		public ChinookModelDataContext() : 
				base(global::System.Configuration.ConfigurationManager.ConnectionStrings["ChinookConnectionString"].ConnectionString, mappingSource)
		{
		}

		public ChinookModelDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}

		public ChinookModelDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
		public ChinookModelDataContext(string connection, global::System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}

		public ChinookModelDataContext(System.Data.IDbConnection connection, global::System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}

		public global::System.Data.Linq.Table<Invoice> Invoices
		{
			get
			{
				// Returns a query over the table rather than loaded rows. Filters, sorts and
				// paging applied to it are translated into SQL.
				return this.GetTable<Invoice>();
			}
		}
	}
}

/*
 * Maps each row of dbo.Invoice to an object whose properties raise change notifications, so LINQ
 * to SQL can track edits and bound views can refresh. Each setter compares the new value with its
 * backing field. Only when they differ does it raise PropertyChanging, store the value, then raise
 * PropertyChanged with the property's name. The Storage setting on each column names the backing
 * field, so LINQ to SQL fills that field directly when it loads rows, without raising these
 * events. A nested metadata class, linked through MetadataTypeAttribute, declares one field per
 * property as a place for data-annotation attributes.
 */
namespace PagingIPagedCollectionView.Web.Models
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Invoice")]
	[global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(Invoice.InvoiceMetadata))]
	public class Invoice : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is passed for every PropertyChanging
		/// event, so raising it allocates nothing. Listeners cannot tell from these arguments which
		/// property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _InvoiceId;
		
		private int _CustomerId;
		
		private System.DateTime _InvoiceDate;
		
		private string _BillingAddress;
		
		private string _BillingCity;
		
		private string _BillingState;
		
		private string _BillingCountry;
		
		private string _BillingPostalCode;
		
		private decimal _Total;

		public Invoice()
		{
		}
		
		/// <summary>
		/// The key is generated by the database as an identity. AutoSync.OnInsert makes LINQ to SQL
		/// copy the generated value back into _InvoiceId after an insert, so a new Invoice holds 0
		/// here until it is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvoiceId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int InvoiceId
		{
			get
			{
				return this._InvoiceId;
			}
			set
			{
				// Assigning the value already held raises no events. For example, setting 5 when
				// the field holds 5 leaves change tracking untouched.
				if ((this._InvoiceId != value))
				{
					// Changing is raised before the field is written, so a listener such as the
					// change tracker can still see the old value.
					this.SendPropertyChanging();
					this._InvoiceId = value;
					this.SendPropertyChanged("InvoiceId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerId", DbType="Int NOT NULL")]
		public int CustomerId
		{
			get
			{
				return this._CustomerId;
			}
			set
			{
				if ((this._CustomerId != value))
				{
					this.SendPropertyChanging();
					this._CustomerId = value;
					this.SendPropertyChanged("CustomerId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvoiceDate", DbType="DateTime NOT NULL")]
		public System.DateTime InvoiceDate
		{
			get
			{
				return this._InvoiceDate;
			}
			set
			{
				if ((this._InvoiceDate != value))
				{
					this.SendPropertyChanging();
					this._InvoiceDate = value;
					this.SendPropertyChanged("InvoiceDate");
				}
			}
		}
		
		/// <summary>
		/// Null is accepted because the column allows nulls. The setter does not check the
		/// 70-character limit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillingAddress", DbType="NVarChar(70)")]
		public string BillingAddress
		{
			get
			{
				return this._BillingAddress;
			}
			set
			{
				if ((this._BillingAddress != value))
				{
					this.SendPropertyChanging();
					this._BillingAddress = value;
					this.SendPropertyChanged("BillingAddress");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillingCity", DbType="NVarChar(40)")]
		public string BillingCity
		{
			get
			{
				return this._BillingCity;
			}
			set
			{
				if ((this._BillingCity != value))
				{
					this.SendPropertyChanging();
					this._BillingCity = value;
					this.SendPropertyChanged("BillingCity");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillingState", DbType="NVarChar(40)")]
		public string BillingState
		{
			get
			{
				return this._BillingState;
			}
			set
			{
				if ((this._BillingState != value))
				{
					this.SendPropertyChanging();
					this._BillingState = value;
					this.SendPropertyChanged("BillingState");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillingCountry", DbType="NVarChar(40)")]
		public string BillingCountry
		{
			get
			{
				return this._BillingCountry;
			}
			set
			{
				if ((this._BillingCountry != value))
				{
					this.SendPropertyChanging();
					this._BillingCountry = value;
					this.SendPropertyChanged("BillingCountry");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillingPostalCode", DbType="NVarChar(10)")]
		public string BillingPostalCode
		{
			get
			{
				return this._BillingPostalCode;
			}
			set
			{
				if ((this._BillingPostalCode != value))
				{
					this.SendPropertyChanging();
					this._BillingPostalCode = value;
					this.SendPropertyChanged("BillingPostalCode");
				}
			}
		}
		
		/// <summary>
		/// Decimal(10,2) allows eight digits before the point and two after. The setter does no
		/// rounding or range check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Total", DbType="Decimal(10,2) NOT NULL")]
		public decimal Total
		{
			get
			{
				return this._Total;
			}
			set
			{
				if ((this._Total != value))
				{
					this.SendPropertyChanging();
					this._Total = value;
					this.SendPropertyChanged("Total");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Checks for subscribers first, so an entity with none attached raises nothing. Virtual so
		/// a subclass can change how the notice is sent.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, this builds new arguments carrying the property name, so
		/// listeners learn which property changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// The private constructor keeps instances from being created. The class is only read
		/// through reflection via MetadataTypeAttribute.
		/// </summary>
		internal sealed class InvoiceMetadata
		{
			
			public string BillingAddress;
			
			public string BillingCity;
			
			public string BillingCountry;
			
			public string BillingPostalCode;
			
			public string BillingState;
			
			public int CustomerId;
			
			public System.DateTime InvoiceDate;
			
			public int InvoiceId;
			
			public decimal Total;
			
			private InvoiceMetadata()
			{
			}
		}
	}
}

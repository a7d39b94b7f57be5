/*
 * Defines a client-side invoice entity whose nine serialized data members each sit behind a
 * property that reports changes to the entity base class. Every setter follows one sequence: skip
 * if the value is unchanged, call the per-property Changing hook, validate, raise the
 * data-member-changing notification, write the field, raise the changed notification, then call
 * the Changed hook. Attributes on the properties carry the data contract, string length limits and
 * the key, and GetIdentity returns the key field so the entity is identified by InvoiceId.
 */
namespace PagingIPagedCollectionView.Web.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using System.Windows.Ria;


    // Represents a Invoice object.
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/PagingIPagedCollectionView.Web.Models")]
    public sealed partial class Invoice : Entity
    {
        #region Members
        
        /// <summary>
        /// Backing fields are written only through the property setters below, so each write
        /// follows validation and sits between change notifications; assigning a field directly
        /// would skip both.
        /// </summary>
        private string _billingAddress;
        
        private string _billingCity;
        
        private string _billingCountry;
        
        private string _billingPostalCode;
        
        private string _billingState;
        
        /// <summary>
        /// Value-type fields start at their defaults, so a fresh invoice has CustomerId 0,
        /// InvoiceId 0, Total 0 and InvoiceDate equal to DateTime.MinValue until they are set.
        /// </summary>
        private int _customerId;
        
        private DateTime _invoiceDate;
        
        private int _invoiceId;
        
        private decimal _total;
        
        #endregion
        #region Extensibility Method Definitions

        /// <summary>
        /// This method is invoked from the constructor once initialization is complete and
        /// can be used for further object setup.
        /// </summary>
        partial void OnCreated();
        /// <summary>
        /// Each property has a Changing hook that receives the incoming value before validation and
        /// a Changed hook called after the write; a hook with no implementation in another part of
        /// this partial class does nothing when called.
        /// </summary>
        partial void OnBillingAddressChanging(string value);
        partial void OnBillingAddressChanged();
        partial void OnBillingCityChanging(string value);
        partial void OnBillingCityChanged();
        partial void OnBillingCountryChanging(string value);
        partial void OnBillingCountryChanged();
        partial void OnBillingPostalCodeChanging(string value);
        partial void OnBillingPostalCodeChanged();
        partial void OnBillingStateChanging(string value);
        partial void OnBillingStateChanged();
        partial void OnCustomerIdChanging(int value);
        partial void OnCustomerIdChanged();
        partial void OnInvoiceDateChanging(DateTime value);
        partial void OnInvoiceDateChanged();
        partial void OnInvoiceIdChanging(int value);
        partial void OnInvoiceIdChanged();
        partial void OnTotalChanging(decimal value);
        partial void OnTotalChanged();
        #endregion
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Invoice"/> class.
        /// </summary>
        public Invoice()
        {
            // OnCreated is the last step of construction, letting another part of the partial
            // class set up defaults; like the other hooks it does nothing if left unimplemented.
            this.OnCreated();
        }
        
        [DataMember()]
        [StringLength(70)]
        public string BillingAddress
        {
            get
            {
                return this._billingAddress;
            }
            set
            {
                // Returning early on an equal value means assigning the current address again
                // raises no notifications and skips validation; string comparison here is by
                // content, not by reference.
                if ((this._billingAddress != value))
                {
                    this.OnBillingAddressChanging(value);
                    // Validation runs before the changing notification and the write, so the
                    // StringLength(70) limit is checked against the incoming value, for example a
                    // 71-character address, while the old value is still stored.
                    ValidateProperty("BillingAddress", value);
                    // The changing and changed notifications bracket the assignment, so the base
                    // class is told of the change on both sides of the field write.
                    this.RaiseDataMemberChanging("BillingAddress");
                    this._billingAddress = value;
                    this.RaiseDataMemberChanged("BillingAddress");
                    this.OnBillingAddressChanged();
                }
            }
        }
        
        [DataMember()]
        [StringLength(40)]
        public string BillingCity
        {
            get
            {
                return this._billingCity;
            }
            set
            {
                if ((this._billingCity != value))
                {
                    this.OnBillingCityChanging(value);
                    ValidateProperty("BillingCity", value);
                    this.RaiseDataMemberChanging("BillingCity");
                    this._billingCity = value;
                    this.RaiseDataMemberChanged("BillingCity");
                    this.OnBillingCityChanged();
                }
            }
        }
        
        [DataMember()]
        [StringLength(40)]
        public string BillingCountry
        {
            get
            {
                return this._billingCountry;
            }
            set
            {
                if ((this._billingCountry != value))
                {
                    this.OnBillingCountryChanging(value);
                    ValidateProperty("BillingCountry", value);
                    this.RaiseDataMemberChanging("BillingCountry");
                    this._billingCountry = value;
                    this.RaiseDataMemberChanged("BillingCountry");
                    this.OnBillingCountryChanged();
                }
            }
        }
        
        /// <summary>
        /// Postal codes are limited to 10 characters, tighter than the 40 or 70 allowed for other
        /// address parts, so an 11-character value fails the check in ValidateProperty while the
        /// same length passes for BillingCity.
        /// </summary>
        [DataMember()]
        [StringLength(10)]
        public string BillingPostalCode
        {
            get
            {
                return this._billingPostalCode;
            }
            set
            {
                if ((this._billingPostalCode != value))
                {
                    this.OnBillingPostalCodeChanging(value);
                    ValidateProperty("BillingPostalCode", value);
                    this.RaiseDataMemberChanging("BillingPostalCode");
                    this._billingPostalCode = value;
                    this.RaiseDataMemberChanged("BillingPostalCode");
                    this.OnBillingPostalCodeChanged();
                }
            }
        }
        
        [DataMember()]
        [StringLength(40)]
        public string BillingState
        {
            get
            {
                return this._billingState;
            }
            set
            {
                if ((this._billingState != value))
                {
                    this.OnBillingStateChanging(value);
                    ValidateProperty("BillingState", value);
                    this.RaiseDataMemberChanging("BillingState");
                    this._billingState = value;
                    this.RaiseDataMemberChanged("BillingState");
                    this.OnBillingStateChanged();
                }
            }
        }
        
        [DataMember()]
        public int CustomerId
        {
            get
            {
                return this._customerId;
            }
            set
            {
                // Value-type comparison: assigning 0 to a new invoice's CustomerId matches the
                // default and raises nothing.
                if ((this._customerId != value))
                {
                    this.OnCustomerIdChanging(value);
                    ValidateProperty("CustomerId", value);
                    this.RaiseDataMemberChanging("CustomerId");
                    this._customerId = value;
                    this.RaiseDataMemberChanged("CustomerId");
                    this.OnCustomerIdChanged();
                }
            }
        }
        
        [DataMember()]
        public System.DateTime InvoiceDate
        {
            get
            {
                return this._invoiceDate;
            }
            set
            {
                // DateTime inequality compares ticks only, so two values at the same instant but
                // with a different Kind count as equal and the assignment is skipped.
                if ((this._invoiceDate != value))
                {
                    this.OnInvoiceDateChanging(value);
                    ValidateProperty("InvoiceDate", value);
                    this.RaiseDataMemberChanging("InvoiceDate");
                    this._invoiceDate = value;
                    this.RaiseDataMemberChanged("InvoiceDate");
                    this.OnInvoiceDateChanged();
                }
            }
        }
        
        /// <summary>
        /// Key marks InvoiceId as the entity's identity, the same field GetIdentity returns.
        /// </summary>
        [Key()]
        [DataMember()]
        public int InvoiceId
        {
            get
            {
                return this._invoiceId;
            }
            set
            {
                if ((this._invoiceId != value))
                {
                    this.OnInvoiceIdChanging(value);
                    ValidateProperty("InvoiceId", value);
                    this.RaiseDataMemberChanging("InvoiceId");
                    this._invoiceId = value;
                    this.RaiseDataMemberChanged("InvoiceId");
                    this.OnInvoiceIdChanged();
                }
            }
        }
        
        [DataMember()]
        public decimal Total
        {
            get
            {
                return this._total;
            }
            set
            {
                // Decimal equality ignores scale, so assigning 1.00m when 1.0m is stored counts as
                // no change and the stored value keeps its single decimal place.
                if ((this._total != value))
                {
                    this.OnTotalChanging(value);
                    ValidateProperty("Total", value);
                    this.RaiseDataMemberChanging("Total");
                    this._total = value;
                    this.RaiseDataMemberChanged("Total");
                    this.OnTotalChanged();
                }
            }
        }
        
        #region Identity
        
        /// <summary>
        /// Returns the value of the key for this <see cref="Invoice"/> instance.
        /// </summary>
        /// <returns>The key value.</returns>
        public override object GetIdentity()
        {
            // The int key is boxed into an object, so a new invoice reports identity 0 until
            // InvoiceId is assigned.
            return _invoiceId;
        }

        #endregion

    }
}

namespace PagingIPagedCollectionView.Web.Services
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.ServiceModel;
    using System.Windows;
    using System.Windows.Ria;
    using System.Windows.Ria.Services;
    using PagingIPagedCollectionView.Web.Models;


    // Implementation of the ChinookDomainContext DomainContext
    public sealed class ChinookDomainContext : DomainContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChinookDomainContext"/> class.
        /// </summary>
        public ChinookDomainContext() : 
                this(new WebDomainClient<IChinookDomainServiceContract>(new Uri("PagingIPagedCollectionView-Web-Services-ChinookDomainService.svc", UriKind.Relative)))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ChinookDomainContext"/> class with the specified service URI.
        /// </summary>
        /// <param name="serviceUri">The URI of the <see cref="DomainService"/> to associate with this <see cref="DomainContext"/>.</param>
        public ChinookDomainContext(System.Uri serviceUri) : 
                this(new WebDomainClient<IChinookDomainServiceContract>(serviceUri))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ChinookDomainContext"/> class with the specified <see cref="System.Windows.Ria.Services.DomainClient"/>.
        /// </summary>
        /// <param name="domainClient">The <see cref="System.Windows.Ria.Services.DomainClient"/> to use when communicating with a <see cref="DomainService"/>.</param>
        public ChinookDomainContext(System.Windows.Ria.Services.DomainClient domainClient) : 
                base(domainClient)
        {
        }

        #region Entity Set Properties

        /// <summary>
        /// Gets the set of <see cref="Invoice"/> entities that have been loaded into this <see cref="DomainContext"/>.
        /// </summary>
        public EntitySet<Invoice> Invoices
        {
            get
            {
                return base.EntityContainer.GetEntitySet<Invoice>();
            }
        }

        #endregion

        #region Query Methods

        /// <summary>
        /// Creates a new <see cref="EntityQuery{Invoice}"/> that may be loaded via the <see cref="ChinookDomainContext"/>.
        /// </summary>
        /// <returns>A new EntityQuery that may be loaded via this <see cref="DomainContext"/>.</returns>
        public EntityQuery<Invoice> GetInvoicesQuery()
        {
            // The name passed here must match the query method's name, and null means the query
            // takes no parameters.
            this.ValidateMethod("GetInvoicesQuery", null);
            // "GetInvoices" is the server operation name and must match BeginGetInvoices in the
            // contract below. The flags are passed to CreateQuery as they stand; the first is
            // false and the second is true.
            return this.CreateQuery<Invoice>("GetInvoices", null, false, true);
        }

        #endregion

        #region EntityContainer Implementation

        /// <summary>
        /// Creates a new <see cref="EntityContainer"/> that is used as the default container for this <see cref="DomainContext"/>.
        /// </summary>
        /// <returns>A new <see cref="EntityContainer"/>.</returns>
        protected override EntityContainer CreateEntityContainer()
        {
            // The container returned here backs base.EntityContainer, so every entity set read
            // through properties such as Invoices must be created in it.
            return new ChinookDomainContextEntityContainer();
        }

        /// <summary>
        /// Represents a collection of all of the <see cref="EntitySet"/> instances found on the <see cref="ChinookDomainContext"/>.
        /// This class cannot be inherited.
        /// </summary>
        internal sealed class ChinookDomainContextEntityContainer : EntityContainer
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="EntityContainer"/> class.
            /// </summary>
            public ChinookDomainContextEntityContainer()
            {
                // EntitySetOperations.None registers Invoice as read-only on the client, so no
                // insert, edit or delete can be queued for submission. Without this call,
                // GetEntitySet<Invoice> would have no set to return.
                this.CreateEntitySet<Invoice>(EntitySetOperations.None);
            }

        }

        #endregion

        #region Web Service Contract

        /// <summary>
        /// The Action strings must match the server endpoint exactly, because WCF dispatches each
        /// message by its Action value.
        /// </summary>
        [ServiceContract()]
        public interface IChinookDomainServiceContract
        {

            [OperationContract(AsyncPattern=true, Action="http://tempuri.org/ChinookDomainService/GetInvoices", ReplyAction="http://tempuri.org/ChinookDomainService/GetInvoicesResponse")]
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/ChinookDomainService/GetInvoicesDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            System.IAsyncResult BeginGetInvoices(System.AsyncCallback callback, object asyncState);

            /// <summary>
            /// Each Begin call is paired with the End call of the same name under the asynchronous
            /// pattern; this returns the loaded invoices from the server.
            /// </summary>
            QueryResult<Invoice> EndGetInvoices(System.IAsyncResult result);

            [OperationContract(AsyncPattern=true, Action="http://tempuri.org/ChinookDomainService/SubmitChanges", ReplyAction="http://tempuri.org/ChinookDomainService/SubmitChangesResponse")]
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/ChinookDomainService/SubmitChangesDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            System.IAsyncResult BeginSubmitChanges(System.Collections.Generic.IEnumerable<ChangeSetEntry> changeSet, System.AsyncCallback callback, object asyncState);

            /// <summary>
            /// Submit is still part of the contract, but the read-only Invoice set gives the client
            /// nothing to send through it.
            /// </summary>
            System.Collections.Generic.IEnumerable<ChangeSetEntry> EndSubmitChanges(System.IAsyncResult result);
        }
        #endregion
    }
}

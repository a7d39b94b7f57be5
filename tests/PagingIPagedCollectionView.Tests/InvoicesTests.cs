/*
 * Exercises the domain-service handler end to end through the shared back end: paging GetInvoices
 * with skip and take, the total count, how an invoice's date, money, text and null fields come
 * back in the XML, 404 for an unknown service or operation, and a database error reaching LINQ to
 * SQL as a SqlException.
 */
namespace PagingIPagedCollectionView.Tests
{
    using System;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Net;
    using System.Xml.Linq;
    using PagingIPagedCollectionView.Web.Models;
    using Xunit;

    [Collection("BackEnd")]
    public class InvoicesTests
    {
        private const string Service = "PagingIPagedCollectionView-Web-Services-ChinookDomainService.svc/";

        // The namespace that the client's Invoice declares.
        private static readonly XNamespace Models = "http://schemas.datacontract.org/2004/07/PagingIPagedCollectionView.Web.Models";

        [Fact]
        public void GetInvoicesAnswersThePageAskedForAndTheTotal()
        {
            // The data must hold exactly 25 invoices with ids from 1 in order: take=10 gives ids 1
            // to 10, skip=10&take=10 gives 11 to 20, and TotalCount stays 25 because the handler
            // counts before paging.
            XDocument first = XDocument.Parse(BackEnd.Get(Service + "GetInvoices?take=10"));
            XDocument second = XDocument.Parse(BackEnd.Get(Service + "GetInvoices?skip=10&take=10"));

            Assert.Equal(Enumerable.Range(1, 10), first.Descendants(Models + "InvoiceId").Select(id => (int)id));
            Assert.Equal(25, (int)first.Descendants(XName.Get("TotalCount", "DomainServices")).Single());
            Assert.Equal(Enumerable.Range(11, 10), second.Descendants(Models + "InvoiceId").Select(id => (int)id));
            XElement invoice = second.Descendants(Models + "Invoice").First();
            Assert.Equal(new DateTime(2009, 2, 6), (DateTime)invoice.Element(Models + "InvoiceDate"));
            Assert.Equal(8.91m, (decimal)invoice.Element(Models + "Total"));
            Assert.Equal("22 Church Road", (string)invoice.Element(Models + "BillingAddress"));
            // A NULL BillingState is written as an element marked xsi:nil="true" rather than left
            // out.
            Assert.Equal("true", (string)invoice.Element(Models + "BillingState").Attribute(XName.Get("nil", "http://www.w3.org/2001/XMLSchema-instance")));
        }

        [Theory]
        [InlineData(Service + "GetMissing")]
        [InlineData("PagingIPagedCollectionView-Web-Services-MissingService.svc/GetInvoices")]
        public void UnknownServiceOrOperationIsNotFound(string path)
        {
            var error = Assert.Throws<WebException>(() => BackEnd.Get(path));

            Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)error.Response).StatusCode);
        }

        [Fact]
        public void DatabaseErrorComesBackAsSqlException()
        {
            using (var context = new ChinookModelDataContext())
            {
                // Selecting a column the Invoice table lacks must fail in the database and surface
                // through the data context as a SqlException.
                Assert.Throws<SqlException>(() => context.ExecuteQuery<int>("SELECT [Missing] FROM [dbo].[Invoice]").ToList());
            }
        }
    }
}

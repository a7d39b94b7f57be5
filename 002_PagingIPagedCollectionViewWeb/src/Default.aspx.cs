/*
 * Code-behind for the page; its load handler does nothing.
 */
namespace PagingIPagedCollectionView.Web
{
    using System;

    public partial class _Default : System.Web.UI.Page 
    {
        protected void Page_Load(object sender, EventArgs e) 
        {

        }
    }
}

using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Ria;
using System.Windows.Ria.Services;

namespace PagingIPagedCollectionView
{
    /// <summary>
    /// The WebContext class provides an application service layer that facilitates communication between your
    /// application and the data and logic exposed by the application's server.
    /// </summary>
    public sealed class WebContext : WebContextBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WebContext"/> class.
        /// </summary>
        public WebContext()
        {
        }

        /// <summary>
        /// Gets the default <see cref="WebContext"/> instance.
        /// </summary>
        public static WebContext Current
        {
            get
            {
                // The cast expects WebContextBase.Current to hold a WebContext instance; if it
                // holds some other type, the cast throws InvalidCastException.
                return ((WebContext)(WebContextBase.Current));
            }
        }

    }
}

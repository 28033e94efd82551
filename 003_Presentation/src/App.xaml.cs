using System.Windows;
using DataAccessLayer;

namespace Presentation
{
    public partial class App : Application
    {
        /// <summary>
        /// The local catalogue's schema is made, where it is missing, before the first window.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            using (ModelContainer db = new ModelContainer())
            {
                db.Database.EnsureCreated();
            }
            base.OnStartup(e);
        }
    }
}

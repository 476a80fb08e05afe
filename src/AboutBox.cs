using System.Reflection;
using System.Windows.Forms;

namespace glo2vbo
{
    public partial class AboutBox : Form
    {
        public AboutBox()
        {
            // Must run first so that the labels exist before their Text is set.
            InitializeComponent();
            this.Text = "About " + AssemblyProduct;
            this.labelProductName.Text = AssemblyProduct;
            this.labelVersion.Text = "Version " + AssemblyVersion;
            this.labelCopyright.Text = AssemblyCopyright;
            this.labelCompanyName.Text = AssemblyCompany;
        }

        public static string AssemblyVersion
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        public static string AssemblyProduct
        {
            get
            {
                // Relies on the assembly carrying this attribute, because GetCustomAttribute
                // returns null when it is absent.
                return Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyProductAttribute>().Product;
            }
        }

        public static string AssemblyCopyright
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyCopyrightAttribute>().Copyright;
            }
        }

        public static string AssemblyCompany
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyCompanyAttribute>().Company;
            }
        }
    }
}

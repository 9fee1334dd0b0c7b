using System;
using System.Windows.Forms;

namespace Musin
{
  /// <summary>
  /// About dialog: the product's name and version and the company, read from the assembly.
  /// </summary>
  public partial class AboutBox : Form
  {
    public AboutBox()
    {
      InitializeComponent();
      Text = "About " + Application.ProductName;
      labelProductName.Text = Application.ProductName;
      labelVersion.Text = "Version " + Application.ProductVersion;
      labelCompanyName.Text = Application.CompanyName;
    }
  }
}

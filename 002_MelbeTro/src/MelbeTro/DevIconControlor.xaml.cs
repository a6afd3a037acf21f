using System.Windows;
using System.Windows.Controls;

namespace MelbeTro
{
    /// <summary>
    /// Interaction logic for DevIconControlor.xaml
    /// </summary>
    public partial class DevIconControlor : UserControl
    {
        /// <summary>
        /// The XAML for this control defines only an empty grid.
        /// </summary>
        public DevIconControlor()
        {
            InitializeComponent();
        }
    }
}

using System.Windows;

namespace n3rConverter
{
    /// <summary>
    /// Start of NDImageConverter: opens Window1 (n3rconvert.xaml). The working directory must
    /// hold the conf folder; the controller (part 001) passes its folders as arguments, which the
    /// operation log reads.
    /// </summary>
    public partial class App : Application
    {
    }
}

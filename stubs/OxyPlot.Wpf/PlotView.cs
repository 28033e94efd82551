// Stand-in for the PlotView control of the OxyPlot.Wpf package, which is not served here. It is
// no renderer: it only holds the PlotModel it is given, in the XAML namespace of the real package.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://oxyplot.org/wpf", "OxyPlot.Wpf")]

namespace OxyPlot.Wpf;

public class PlotView : Control
{
    public static readonly DependencyProperty ModelProperty =
        DependencyProperty.Register(nameof(Model), typeof(PlotModel), typeof(PlotView));

    public PlotModel Model
    {
        get => (PlotModel)GetValue(ModelProperty);
        set => SetValue(ModelProperty, value);
    }
}

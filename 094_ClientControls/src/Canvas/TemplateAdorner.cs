/*
 * Hosts a single FrameworkElement as the whole visual content of an adorner over a template
 * element. The element is registered as both a visual and a logical child, and it is sized and
 * arranged to fill the space the adorner is given.
 */
namespace Client.Controls.Canvas
{
  using System.Windows;
  using System.Windows.Documents;
  using System.Windows.Media;

  /// <summary>
  /// An adorner to provide a manipulation control for a window template element.
  /// </summary>
  public class TemplateAdorner : Adorner
  {
    /// <summary>
    /// The framework element used for the adorner.
    /// </summary>
    private FrameworkElement frameworkElementAdorner;

    /// <summary>
    /// Initialises a new instance of the <see cref="TemplateAdorner"/> class.
    /// </summary>
    public TemplateAdorner(UIElement adornedElement, FrameworkElement frameworkElementAdorner) : base(adornedElement)
    {
      this.frameworkElementAdorner = frameworkElementAdorner;

      // The element is added as a visual child so it renders, and as a logical child so it takes
      // part in the logical tree.
      this.AddVisualChild(this.frameworkElementAdorner);
      this.AddLogicalChild(this.frameworkElementAdorner);
    }

    /// <summary>
    /// The child count of the generated visual tree.
    /// </summary>
    protected override int VisualChildrenCount
    {
      // There is always exactly one child, which matches GetVisualChild.
      get { return 1; }
    }

    /// <summary>
    /// used to access every child visual.
    /// </summary>
    /// <param name="index"> integer indicating the visual to retrieve. This should always be 0.</param>
    /// <returns>A visual object.</returns>
    protected override Visual GetVisualChild(int index)
    {
      // The index is not checked, and the same element is returned for any value.
      return this.frameworkElementAdorner;
    }

    /// <summary>
    /// Measures the child elements for later arrange.
    /// </summary>
    /// <param name="constraint">The available area.</param>
    /// <returns>required size.</returns>
    protected override Size MeasureOverride(Size constraint)
    {
      // The child's explicit size is set to the constraint, and the adorner asks for the whole
      // constraint as its desired size.
      this.frameworkElementAdorner.Width = constraint.Width;
      this.frameworkElementAdorner.Height = constraint.Height;
      return constraint;
    }

    /// <summary>
    /// Positions the child elements.
    /// </summary>
    /// <param name="finalSize">The Adorner size.</param>
    /// <returns>The position point.</returns>
    protected override Size ArrangeOverride(Size finalSize)
    {
      // Arrange the element to fill the adorner.
      this.frameworkElementAdorner.Arrange(new Rect(new Point(0, 0), finalSize));

      // The element is placed at the origin covering the final size, so it exactly fills the
      // adorner.
      return finalSize;
    }
  }
}

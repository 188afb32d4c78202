/*
 * Hangs a templated ContentControl on the attached element's adorner layer and shows or hides it
 * through two commands. A TemplateAdorner wraps the control, and its margin is bound to
 * AdornerMargin. Once the control exists, its template and visibility follow the matching
 * properties. DelayConstruction decides when the adorner is built and removed: when false, attach
 * builds it and detach removes it; when true, ShowAdornerCommand builds it and HideAdornerCommand
 * removes it. Showing also raises an enclosing ContentPresenter's z-index and sets the display
 * view model's IsMouseOver flag; in non-delayed mode, hiding lowers them again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Media;
using Microsoft.Expression.Interactivity.Core;
using Core.Windows.Utility;

namespace Client.Controls.Canvas
{
    public class AdornerBehaviour : Behavior<DependencyObject>
    {
        /// <summary>
        /// Z-index set on the presenter found by FindDisplayWindowContentPresenter while the
        /// adorner is shown; the unselected value is written back on a non-delayed hide.
        /// </summary>
        private const int RepContentPresenterSelectedZIndex = 1001;
        private const int RepContentPresenterUnSelectedZIndex = 0;

        private static readonly DependencyProperty AdornerTemplateProperty =
            DependencyProperty.Register(nameof(AdornerTemplate), typeof(DataTemplate), typeof(AdornerBehaviour),
                new PropertyMetadata(AdornerTemplateHandler));

        private static readonly DependencyProperty AdornerMarginProperty =
            DependencyProperty.Register(nameof(AdornerMargin), typeof(Thickness), typeof(AdornerBehaviour));

        private static readonly DependencyProperty AdornerVisibilityProperty =
            DependencyProperty.Register(nameof(AdornerVisibility), typeof(Visibility), typeof(AdornerBehaviour),
                new PropertyMetadata(Visibility.Hidden, SetAdornerVisibilityHandler));

        /// <summary>
        /// A change only rewires the four delegates through SetDelayedState; it does not build or
        /// remove an adorner that already exists.
        /// </summary>
        private static readonly DependencyProperty DelayConstructionProperty =
            DependencyProperty.Register(nameof(DelayConstruction), typeof(bool), typeof(AdornerBehaviour),
                new PropertyMetadata(false, SetDelayConstructionHandler));

        /// <summary>
        /// factor and dispose always return true and emptyAction always returns false. HideAdorner
        /// uses that result to tell whether a real destruction ran.
        /// </summary>
        private readonly Func<bool> dispose;
        private readonly Func<bool> emptyAction;
        private readonly Func<bool> factor;
        private ContentControl adornerControl;
        /// <summary>
        /// The delayed pair is called by the commands and the non-delayed pair by attach and
        /// detach. SetDelayedState points exactly one pair at factor and dispose.
        /// </summary>
        private Func<bool> delayedDestruction;
        private Func<bool> delayedFactory;
        private Func<bool> nonDelayedDestruction;
        private Func<bool> nonDelayedFactory;
        private TemplateAdorner repWindowAdorner;

        /// <summary>
        /// Initializes a new instance of the <see cref="AdornerBehaviour"/> class.
        /// </summary>
        public AdornerBehaviour()
        {
            emptyAction = () => false;
            factor = FactorOperationHandler;
            dispose = DisposeOperationHandler;
            // The property still has its default false here, so attach and detach do the
            // construction until DelayConstruction changes.
            SetDelayedState(DelayConstruction);

            ShowAdornerCommand = new ActionCommand(ShowAdorner);
            HideAdornerCommand = new ActionCommand(HideAdorner);
        }

        public ICommand ShowAdornerCommand { get; private set; }
        public ICommand HideAdornerCommand { get; private set; }

        public DataTemplate AdornerTemplate
        {
            get => (DataTemplate) GetValue(AdornerTemplateProperty);
            set => SetValue(AdornerTemplateProperty, value);
        }

        public Thickness AdornerMargin
        {
            get => (Thickness) GetValue(AdornerMarginProperty);
            set => SetValue(AdornerMarginProperty, value);
        }

        public Visibility AdornerVisibility
        {
            get => (Visibility) GetValue(AdornerVisibilityProperty);
            set => SetValue(AdornerVisibilityProperty, value);
        }

        public bool DelayConstruction => (bool) GetValue(DelayConstructionProperty);

        protected override void OnAttached()
        {
            base.OnAttached();
            // In non-delayed mode this builds now. The element must already have an adorner layer,
            // or FactorOperationHandler throws.
            nonDelayedFactory();
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            nonDelayedDestruction();
        }

        private static void SetAdornerVisibilityHandler(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyEventArgs)
        {
            var sender = dependencyObject as AdornerBehaviour;
            // Before construction, adornerControl is null and nothing is updated;
            // FactorOperationHandler reads the current AdornerVisibility when it builds.
            if (sender?.adornerControl != null)
                sender.adornerControl.Visibility = (Visibility) dependencyPropertyEventArgs.NewValue;
        }

        private static void SetDelayConstructionHandler(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyEventArgs)
        {
            (dependencyObject as AdornerBehaviour)?.SetDelayedState((bool) dependencyPropertyEventArgs.NewValue);
        }

        private static void AdornerTemplateHandler(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyEventArgs)
        {
            var handler = dependencyObject as AdornerBehaviour;
            // Before construction nothing is updated here; the template current at build time is
            // loaded by FactorOperationHandler.
            if (handler?.adornerControl != null)
                handler.adornerControl.ContentTemplate = (DataTemplate) dependencyPropertyEventArgs.NewValue;
        }

        private bool DisposeOperationHandler()
        {
            // Returns true even when nothing was built, so a delayed hide with no adorner still
            // skips HideAdorner's visibility and z-index steps.
            if (repWindowAdorner == null) return true;

            // Layer removal is skipped with no attached element, but the margin binding and both
            // references are still cleared.
            if (AssociatedObject != null)
                AdornerLayer.GetAdornerLayer(AssociatedObject as UIElement).Remove(repWindowAdorner);

            BindingOperations.ClearBinding(repWindowAdorner, FrameworkElement.MarginProperty);
            repWindowAdorner = null;
            adornerControl = null;

            return true;
        }

        private bool FactorOperationHandler()
        {
            // With no template nothing is built and adornerControl stays null, which makes
            // ShowAdorner return early.
            if (AdornerTemplate == null) return true;

            var adornerLayer = AdornerLayer.GetAdornerLayer(AssociatedObject as UIElement);
            if (adornerLayer == null)
                throw new NullReferenceException($"No adorner found in attached object: {AssociatedObject}");

            adornerControl = new ContentControl();


            // The new control takes AdornerVisibility, Hidden by default, so it stays invisible
            // until ShowAdorner passes its size checks.
            repWindowAdorner = new TemplateAdorner(AssociatedObject as UIElement, adornerControl);
            adornerLayer.Add(repWindowAdorner);

            adornerControl.Content = AdornerTemplate.LoadContent();
            adornerControl.Visibility = AdornerVisibility;

            // The binding's source is this behaviour, so later AdornerMargin changes move the
            // adorner without rebuilding it.
            var margin = new Binding("AdornerMargin") {Source = this};
            BindingOperations.SetBinding(repWindowAdorner, FrameworkElement.MarginProperty, margin);

            return true;
        }

        private void ShowAdorner(object parameter)
        {
            // Builds the adorner in delayed mode; in non-delayed mode it is emptyAction and does
            // nothing.
            delayedFactory();
            if (adornerControl == null) return;
            // Forces a layout pass so that ActualHeight and ActualWidth reflect the loaded
            // content. For example, a measured height of 40 fails the 50 check, and the control
            // keeps its current visibility.
            adornerControl.UpdateLayout();

            //if the UI was too small to render, it shouldn't show these buttons anyway
            if (adornerControl.ActualHeight < 50.0) return;

            DisplayRegionViewModel displayWindow = (AssociatedObject as FrameworkElement)?.DataContext as DisplayRegionViewModel;
            // A display region needs a width of at least 130, while a banner only needs 50. A
            // DataContext is assigned only if none is already set.
            if (displayWindow != null)
            {
                if (adornerControl.ActualWidth < 130.0) return;

                if (adornerControl.DataContext == null) adornerControl.DataContext = displayWindow;
                displayWindow?.CanvasScaleHelper.SetupScaleFactors(adornerControl.Content as Grid);

                adornerControl.Visibility = Visibility.Visible;

                // When no presenter is found, neither the z-index nor the IsMouseOver highlight is
                // changed.
                FrameworkElement elementToHighlightForSelectedDisplayWindow = FindDisplayWindowContentPresenter();
                if (elementToHighlightForSelectedDisplayWindow != null)
                {
                    Panel.SetZIndex(elementToHighlightForSelectedDisplayWindow, RepContentPresenterSelectedZIndex);
                    EnableHightlightingForDisplayWindowBorder(true);
                }

                return;
            }
            var banner = (AssociatedObject as FrameworkElement)?.DataContext as BannerRegionViewModel;
            if (banner != null)
            {
                if (adornerControl.ActualWidth < 50.0) return;

                if (adornerControl.DataContext == null) adornerControl.DataContext = banner;
                banner?.CanvasScaleHelper.SetupScaleFactors(adornerControl.Content as Grid);

                adornerControl.Visibility = Visibility.Visible;

                FrameworkElement elementToHighlightForSelectedDisplayWindow = FindDisplayWindowContentPresenter();
                if (elementToHighlightForSelectedDisplayWindow != null)
                {
                    Panel.SetZIndex(elementToHighlightForSelectedDisplayWindow, RepContentPresenterSelectedZIndex);
                    EnableHightlightingForDisplayWindowBorder(true);
                }

                return;
            }
        }

        private void EnableHightlightingForDisplayWindowBorder(bool highlighted)
        {
            DisplayRegionViewModel displayWindow = (AssociatedObject as FrameworkElement)?.DataContext as DisplayRegionViewModel;
            if (displayWindow != null)
                displayWindow.IsMouseOver = highlighted;
        }

        private void HideAdorner(object parameter)
        {
            // Delayed mode: dispose returns true and the block is skipped. Non-delayed mode:
            // emptyAction returns false, so the control is hidden or its hiding is deferred.
            if (!delayedDestruction() && adornerControl != null)
            {
                // While the pointer is over the adorner, hiding waits for MouseLeave. Removing the
                // handler before adding it keeps one subscription when hide repeats. The highlight
                // is still cleared at once, but the z-index is not.
                if (adornerControl.IsMouseOver)
                {
                    adornerControl.MouseLeave -= AdornerControl_MouseLeave;
                    adornerControl.MouseLeave += AdornerControl_MouseLeave;
                }
                else
                {
                    adornerControl.Visibility = AdornerVisibility;

                    FrameworkElement elementToUnHighlightForUNSelectedDisplayWindow = FindDisplayWindowContentPresenter();
                    if (elementToUnHighlightForUNSelectedDisplayWindow != null)
                        Panel.SetZIndex(elementToUnHighlightForUNSelectedDisplayWindow,
                            RepContentPresenterUnSelectedZIndex);
                }
                EnableHightlightingForDisplayWindowBorder(false);
            }
        }

        /// <summary>
        /// Only resets visibility; it stays subscribed and leaves the presenter's z-index
        /// unchanged.
        /// </summary>
        private void AdornerControl_MouseLeave(object sender, MouseEventArgs eventArgs)
        {
            adornerControl.Visibility = AdornerVisibility;
        }

        private FrameworkElement FindDisplayWindowContentPresenter()
        {
            // Looks for an ancestor Canvas requested by the name CanvasWindowCanvas, then a
            // ContentPresenter above it. It returns null if either step finds nothing.
            if (!(AssociatedObject is FrameworkElement associatedObject))
                return null;

            var parentCanvas = Core.Windows.Utility.VisualTreeHelper.FindParent<System.Windows.Controls.Canvas>(associatedObject, "CanvasWindowCanvas");
            if (parentCanvas == null)
                return null;

            return Core.Windows.Utility.VisualTreeHelper.FindParent<ContentPresenter>(parentCanvas);
        }

        private void SetDelayedState(bool delayed)
        {
            // Example: delayed true gives the commands factor and dispose and gives attach and
            // detach emptyAction; delayed false swaps the two pairs.
            delayedFactory = delayed ? factor : emptyAction;
            delayedDestruction = delayed ? dispose : emptyAction;

            nonDelayedFactory = !delayed ? factor : emptyAction;
            nonDelayedDestruction = !delayed ? dispose : emptyAction;
        }
    }
}

/*
 * A WPF user control that exposes its look and its two texts as dependency properties, so a parent
 * can set, style or bind them, and that reports clicks as a routed event. Every property follows
 * the same pattern: a static DependencyProperty field holds the registration and default value,
 * and a CLR wrapper forwards to GetValue and SetValue. No property has a change callback, coercion
 * or validation, so a value passes straight from whoever sets it to whatever reads it.
 * Button_Click re-raises an incoming click as a bubbling ButtonClick event from this control. The
 * constructor loads the generated component.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace windows_podutility.Views.Controls
{
    /// <summary>
    /// Interaction logic for ItemButtonControl.xaml
    /// </summary>
    public partial class ItemButtonControl : UserControl
    {
        /// <summary>
        /// Registration runs once per type, in the static initializer. The PropertyMetadata
        /// default, a radius of 8 on all four corners, is what every instance reports until a
        /// local, styled or bound value replaces it.
        /// </summary>
        public static readonly DependencyProperty ControlCornerRadiusProperty = DependencyProperty.Register(
            nameof(ControlCornerRadius),
            typeof(CornerRadius),
            typeof(ItemButtonControl),
            new PropertyMetadata(new CornerRadius(8)));
        /// <summary>
        /// The wrapper is only a convenience for code. XAML and bindings call SetValue on the
        /// registered property directly, so logic added inside this setter or any other here would
        /// be skipped in those cases.
        /// </summary>
        public CornerRadius ControlCornerRadius
        {
            // GetValue returns object, and the registration fixes the stored type as CornerRadius,
            // so the unboxing cast matches what comes back.
            get => (CornerRadius)GetValue(ControlCornerRadiusProperty);
            set => SetValue(ControlCornerRadiusProperty, value);
        }

        /// <summary>
        /// Thickness(1) is uniform, so left, top, right and bottom are all 1.
        /// </summary>
        public static readonly DependencyProperty ControlBorderThicknessProperty = DependencyProperty.Register(
            nameof(ControlBorderThickness),
            typeof(Thickness),
            typeof(ItemButtonControl),
            new PropertyMetadata(new Thickness(1)));
        public Thickness ControlBorderThickness
        {
            get => (Thickness)GetValue(ControlBorderThicknessProperty);
            set => SetValue(ControlBorderThicknessProperty, value);
        }

        /// <summary>
        /// The default is null, so no brush is supplied until a caller sets one. ControlBackground,
        /// TitleTextForeground and ButtonTextForeground start the same way.
        /// </summary>
        public static readonly DependencyProperty ControlBorderBrushProperty = DependencyProperty.Register(
            nameof(ControlBorderBrush),
            typeof(Brush),
            typeof(ItemButtonControl),
            new PropertyMetadata(null));
        public Brush ControlBorderBrush
        {
            get => (Brush)GetValue(ControlBorderBrushProperty);
            set => SetValue(ControlBorderBrushProperty, value);
        }

        public static readonly DependencyProperty ControlBackgroundProperty = DependencyProperty.Register(
            nameof(ControlBackground),
            typeof(Brush),
            typeof(ItemButtonControl),
            new PropertyMetadata(null));
        public Brush ControlBackground
        {
            get => (Brush)GetValue(ControlBackgroundProperty);
            set => SetValue(ControlBackgroundProperty, value);
        }

        /// <summary>
        /// Typed as Color rather than Brush, so a caller passes a single colour value. The default
        /// Transparent has alpha 0.
        /// </summary>
        public static readonly DependencyProperty ControlShadowProperty = DependencyProperty.Register(
            nameof(ControlShadow),
            typeof(Color),
            typeof(ItemButtonControl),
            new PropertyMetadata(Colors.Transparent));
        public Color ControlShadow
        {
            get => (Color)GetValue(ControlShadowProperty);
            set => SetValue(ControlShadowProperty, value);
        }

        /// <summary>
        /// Uniform 8 on every side, matching the default corner radius.
        /// </summary>
        public static readonly DependencyProperty ControlPaddingProperty = DependencyProperty.Register(
            nameof(ControlPadding),
            typeof(Thickness),
            typeof(ItemButtonControl),
            new PropertyMetadata(new Thickness(8)));
        public Thickness ControlPadding
        {
            get => (Thickness)GetValue(ControlPaddingProperty);
            set => SetValue(ControlPaddingProperty, value);
        }

        /// <summary>
        /// The FontFamily default is created once, at registration, and that single instance is the
        /// default for every ItemButtonControl. The button-text font family below gets its own
        /// separate instance.
        /// </summary>
        public static readonly DependencyProperty TitleTextFontFamilyProperty = DependencyProperty.Register(
            nameof(TitleTextFontFamily),
            typeof(FontFamily),
            typeof(ItemButtonControl),
            new PropertyMetadata(new FontFamily("Segoe UI")));
        public FontFamily TitleTextFontFamily
        {
            get => (FontFamily)GetValue(TitleTextFontFamilyProperty);
            set => SetValue(TitleTextFontFamilyProperty, value);
        }

        public static readonly DependencyProperty TitleTextFontStyleProperty = DependencyProperty.Register(
            nameof(TitleTextFontStyle),
            typeof(FontStyle),
            typeof(ItemButtonControl),
            new PropertyMetadata(FontStyles.Normal));
        public FontStyle TitleTextFontStyle
        {
            get => (FontStyle)GetValue(TitleTextFontStyleProperty);
            set => SetValue(TitleTextFontStyleProperty, value);
        }

        public static readonly DependencyProperty TitleTextFontWeightProperty = DependencyProperty.Register(
            nameof(TitleTextFontWeight),
            typeof(FontWeight),
            typeof(ItemButtonControl),
            new PropertyMetadata(FontWeights.Regular));
        public FontWeight TitleTextFontWeight
        {
            get => (FontWeight)GetValue(TitleTextFontWeightProperty);
            set => SetValue(TitleTextFontWeightProperty, value);
        }

        /// <summary>
        /// The literal must be a double. WPF checks that the metadata default matches the
        /// registered type, so a plain int 12 would make registration throw when the type
        /// initializes. The 14.0 and 16.0 defaults below follow the same rule.
        /// </summary>
        public static readonly DependencyProperty TitleTextFontSizeProperty = DependencyProperty.Register(
            nameof(TitleTextFontSize),
            typeof(double),
            typeof(ItemButtonControl),
            new PropertyMetadata(12.0));
        public double TitleTextFontSize
        {
            get => (double)GetValue(TitleTextFontSizeProperty);
            set => SetValue(TitleTextFontSizeProperty, value);
        }
        
        public static readonly DependencyProperty TitleTextForegroundProperty = DependencyProperty.Register(
            nameof(TitleTextForeground),
            typeof(Brush),
            typeof(ItemButtonControl),
            new PropertyMetadata(null));
        public Brush TitleTextForeground
        {
            get => (Brush)GetValue(TitleTextForegroundProperty);
            set => SetValue(TitleTextForegroundProperty, value);
        }

        /// <summary>
        /// Defaults to string.Empty rather than null, though nothing here stops a caller from
        /// setting null afterwards.
        /// </summary>
        public static readonly DependencyProperty TitleTextProperty = DependencyProperty.Register(
            nameof(TitleText),
            typeof(string),
            typeof(ItemButtonControl),
            new PropertyMetadata(string.Empty));
        public string TitleText
        {
            get => (string)GetValue(TitleTextProperty);
            set => SetValue(TitleTextProperty, value);
        }

        /// <summary>
        /// The title starts vertically centred and left aligned. The button text uses the same pair
        /// of defaults.
        /// </summary>
        public static readonly DependencyProperty TitleTextVerticalAlignmentProperty = DependencyProperty.Register(
            nameof(TitleTextVerticalAlignment),
            typeof(VerticalAlignment),
            typeof(ItemButtonControl),
            new PropertyMetadata(VerticalAlignment.Center));
        public VerticalAlignment TitleTextVerticalAlignment
        {
            get => (VerticalAlignment)GetValue(TitleTextVerticalAlignmentProperty);
            set => SetValue(TitleTextVerticalAlignmentProperty, value);
        }

        public static readonly DependencyProperty TitleTextHorizontalAlignmentProperty = DependencyProperty.Register(
            nameof(TitleTextHorizontalAlignment),
            typeof(HorizontalAlignment),
            typeof(ItemButtonControl),
            new PropertyMetadata(HorizontalAlignment.Left));
        public HorizontalAlignment TitleTextHorizontalAlignment
        {
            get => (HorizontalAlignment)GetValue(TitleTextHorizontalAlignmentProperty);
            set => SetValue(TitleTextHorizontalAlignmentProperty, value);
        }

        public static readonly DependencyProperty ButtonIsCancelProperty = DependencyProperty.Register(
            nameof(ButtonIsCancel),
            typeof(bool),
            typeof(ItemButtonControl),
            new PropertyMetadata(false));
        public bool ButtonIsCancel
        {
            get => (bool)GetValue(ButtonIsCancelProperty);
            set => SetValue(ButtonIsCancelProperty, value);
        }

        /// <summary>
        /// Kept apart from the inherited IsEnabled. Setting ButtonIsEnabled to false does not
        /// change the control's own IsEnabled, and the reverse also holds.
        /// </summary>
        public static readonly DependencyProperty ButtonIsEnabledProperty = DependencyProperty.Register(
            nameof(ButtonIsEnabled),
            typeof(bool),
            typeof(ItemButtonControl),
            new PropertyMetadata(true));
        public bool ButtonIsEnabled
        {
            get => (bool)GetValue(ButtonIsEnabledProperty);
            set => SetValue(ButtonIsEnabledProperty, value);
        }

        /// <summary>
        /// Dock takes Left, Top, Right or Bottom, and both the text dock and the icon dock default
        /// to Left.
        /// </summary>
        public static readonly DependencyProperty ButtonTextDockProperty = DependencyProperty.Register(
            nameof(ButtonTextDock),
            typeof(Dock),
            typeof(ItemButtonControl),
            new PropertyMetadata(Dock.Left));
        public Dock ButtonTextDock
        {
            get => (Dock)GetValue(ButtonTextDockProperty);
            set => SetValue(ButtonTextDockProperty, value);
        }

        public static readonly DependencyProperty ButtonTextFontFamilyProperty = DependencyProperty.Register(
            nameof(ButtonTextFontFamily),
            typeof(FontFamily),
            typeof(ItemButtonControl),
            new PropertyMetadata(new FontFamily("Segoe UI")));
        public FontFamily ButtonTextFontFamily
        {
            get => (FontFamily)GetValue(ButtonTextFontFamilyProperty);
            set => SetValue(ButtonTextFontFamilyProperty, value);
        }

        public static readonly DependencyProperty ButtonTextFontStyleProperty = DependencyProperty.Register(
            nameof(ButtonTextFontStyle),
            typeof(FontStyle),
            typeof(ItemButtonControl),
            new PropertyMetadata(FontStyles.Normal));
        public FontStyle ButtonTextFontStyle
        {
            get => (FontStyle)GetValue(ButtonTextFontStyleProperty);
            set => SetValue(ButtonTextFontStyleProperty, value);
        }

        public static readonly DependencyProperty ButtonTextFontWeightProperty = DependencyProperty.Register(
            nameof(ButtonTextFontWeight),
            typeof(FontWeight),
            typeof(ItemButtonControl),
            new PropertyMetadata(FontWeights.Regular));
        public FontWeight ButtonTextFontWeight
        {
            get => (FontWeight)GetValue(ButtonTextFontWeightProperty);
            set => SetValue(ButtonTextFontWeightProperty, value);
        }

        public static readonly DependencyProperty ButtonTextFontSizeProperty = DependencyProperty.Register(
            nameof(ButtonTextFontSize),
            typeof(double),
            typeof(ItemButtonControl),
            new PropertyMetadata(14.0));
        /// <summary>
        /// The button text defaults to 14, larger than the 12 used for the title.
        /// </summary>
        public double ButtonTextFontSize
        {
            get => (double)GetValue(ButtonTextFontSizeProperty);
            set => SetValue(ButtonTextFontSizeProperty, value);
        }

        public static readonly DependencyProperty ButtonTextForegroundProperty = DependencyProperty.Register(
            nameof(ButtonTextForeground),
            typeof(Brush),
            typeof(ItemButtonControl),
            new PropertyMetadata(null));
        public Brush ButtonTextForeground
        {
            get => (Brush)GetValue(ButtonTextForegroundProperty);
            set => SetValue(ButtonTextForegroundProperty, value);
        }

        public static readonly DependencyProperty ButtonTextProperty = DependencyProperty.Register(
            nameof(ButtonText),
            typeof(string),
            typeof(ItemButtonControl),
            new PropertyMetadata(string.Empty));
        /// <summary>
        /// Held apart from TitleText, with its own font family, style, weight, size, foreground and
        /// alignment properties, so the two texts can be configured independently.
        /// </summary>
        public string ButtonText
        {
            get => (string)GetValue(ButtonTextProperty);
            set => SetValue(ButtonTextProperty, value);
        }

        public static readonly DependencyProperty ButtonTextVerticalAlignmentProperty = DependencyProperty.Register(
            nameof(ButtonTextVerticalAlignment),
            typeof(VerticalAlignment),
            typeof(ItemButtonControl),
            new PropertyMetadata(VerticalAlignment.Center));
        public VerticalAlignment ButtonTextVerticalAlignment
        {
            get => (VerticalAlignment)GetValue(ButtonTextVerticalAlignmentProperty);
            set => SetValue(ButtonTextVerticalAlignmentProperty, value);
        }

        public static readonly DependencyProperty ButtonTextHorizontalAlignmentProperty = DependencyProperty.Register(
            nameof(ButtonTextHorizontalAlignment),
            typeof(HorizontalAlignment),
            typeof(ItemButtonControl),
            new PropertyMetadata(HorizontalAlignment.Left));
        public HorizontalAlignment ButtonTextHorizontalAlignment
        {
            get => (HorizontalAlignment)GetValue(ButtonTextHorizontalAlignmentProperty);
            set => SetValue(ButtonTextHorizontalAlignmentProperty, value);
        }

        public static readonly DependencyProperty ButtonIconDockProperty = DependencyProperty.Register(
            nameof(ButtonIconDock),
            typeof(Dock),
            typeof(ItemButtonControl),
            new PropertyMetadata(Dock.Left));
        public Dock ButtonIconDock
        {
            get => (Dock)GetValue(ButtonIconDockProperty);
            set => SetValue(ButtonIconDockProperty, value);
        }

        /// <summary>
        /// Null by default, so no image is supplied until a caller sets one.
        /// </summary>
        public static readonly DependencyProperty ButtonIconSourceProperty = DependencyProperty.Register(
            nameof(ButtonIconSource),
            typeof(ImageSource),
            typeof(ItemButtonControl),
            new PropertyMetadata(null));
        public ImageSource ButtonIconSource
        {
            get => (ImageSource)GetValue(ButtonIconSourceProperty);
            set => SetValue(ButtonIconSourceProperty, value);
        }

        public static readonly DependencyProperty ButtonIconHeightProperty = DependencyProperty.Register(
            nameof(ButtonIconHeight),
            typeof(double),
            typeof(ItemButtonControl),
            new PropertyMetadata(16.0));
        /// <summary>
        /// Height and width each default to 16 and are independent, so changing one does not scale
        /// the other.
        /// </summary>
        public double ButtonIconHeight
        {
            get => (double)GetValue(ButtonIconHeightProperty);
            set => SetValue(ButtonIconHeightProperty, value);
        }

        public static readonly DependencyProperty ButtonIconWidthProperty = DependencyProperty.Register(
            nameof(ButtonIconWidth),
            typeof(double),
            typeof(ItemButtonControl),
            new PropertyMetadata(16.0));
        public double ButtonIconWidth
        {
            get => (double)GetValue(ButtonIconWidthProperty);
            set => SetValue(ButtonIconWidthProperty, value);
        }

        /// <summary>
        /// Registered with Bubble routing. After handlers on this control run, the event travels up
        /// the element tree, and an ancestor can catch it as ItemButtonControl.ButtonClick.
        /// Registering the name ButtonClick a second time for this owner type would throw.
        /// </summary>
        public static readonly RoutedEvent ButtonClickEvent = EventManager.RegisterRoutedEvent("ButtonClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ItemButtonControl));

        /// <summary>
        /// The add and remove accessors hand handlers to the element's routed-event store instead
        /// of keeping a delegate field. That store is what lets the event route and be attached
        /// from XAML.
        /// </summary>
        public event RoutedEventHandler ButtonClick
        {
            add { AddHandler(ButtonClickEvent, value); }
            remove { RemoveHandler(ButtonClickEvent, value); }
        }

        /// <summary>
        /// Builds fresh args carrying ButtonClickEvent, and RaiseEvent sets this control as the
        /// source. The incoming e is neither reused nor marked handled, so whatever routed event
        /// triggered this handler keeps travelling on its own route alongside the new ButtonClick.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(ButtonClickEvent));
        }

        public ItemButtonControl()
        {
            // Must run first. It loads the markup and connects named elements and handlers, and
            // nothing declared in the markup exists until it returns.
            InitializeComponent();
        }
    }
}

/*
 * Builds a WPF dialog user control with a title bar, an information area (icon, text and image)
 * and two buttons. Each visual setting is a dependency property that a host can set or bind. The
 * private click handlers turn clicks from inner elements into bubbling routed events owned by this
 * control. A host listens to ButtonMinimizeClick, ButtonCloseClick, LeftButtonClick and
 * RightButtonClick rather than to the inner buttons. A mouse press on a grid raises the same close
 * event as the close button. All state lives in the property system for each instance, and the
 * only call order required is that the constructor runs InitializeComponent before the markup's
 * elements are used.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace windows_podutility.Views.Controls
{
  /// <summary>
  /// Interaction logic for DialogControl.xaml
  /// </summary>
  public partial class DialogControl : UserControl
  {
    #region Control Background

    /// <summary>
    /// WPF keys each instance's stored value by this static identifier. The registered name must
    /// equal the CLR property name, because markup and bindings look the property up by name. Brush
    /// defaults to null, so no background value exists until one is set or bound.
    /// </summary>
    public static readonly DependencyProperty ControlBackgroundProperty = DependencyProperty.Register(
      "ControlBackground", typeof(Brush), typeof(DialogControl), new PropertyMetadata(default(Brush)));

    /// <summary>
    /// Markup and bindings write through the property system directly and bypass this setter. Logic
    /// added inside a setter would therefore not run for them; a property-changed callback in the
    /// metadata is the place for it.
    /// </summary>
    public Brush ControlBackground
    {
      // GetValue returns object, and the cast turns it back into the registered type. The cast
      // cannot fail, because SetValue throws an ArgumentException for a value that is not a Brush.
      get => (Brush) GetValue(ControlBackgroundProperty);
      set => SetValue(ControlBackgroundProperty, value);
    }

    #endregion Control Background

    #region Title Bar

    #region Title Bar Icon

    /// <summary>
    /// The image source defaults to null, so there is no icon image until one is supplied.
    /// </summary>
    public static readonly DependencyProperty TitleBarIconSourceProperty = DependencyProperty.Register(
      "TitleBarIconSource", typeof(ImageSource), typeof(DialogControl),
      new PropertyMetadata(default(ImageSource)));

    public ImageSource TitleBarIconSource
    {
      get => (ImageSource) GetValue(TitleBarIconSourceProperty);
      set => SetValue(TitleBarIconSourceProperty, value);
    }

    /// <summary>
    /// The default is written as 16d and not 16 because registration checks that the default
    /// value's type matches the property type. An int literal would throw an ArgumentException
    /// while the type's static fields initialize, which would make the whole control unusable. No
    /// validate or coerce callback is registered, so any double, including zero, negative or NaN,
    /// is stored exactly as given.
    /// </summary>
    public static readonly DependencyProperty TitleBarIconHeightProperty = DependencyProperty.Register(
      "TitleBarIconHeight", typeof(double), typeof(DialogControl), new PropertyMetadata(16d));

    public double TitleBarIconHeight
    {
      get => (double) GetValue(TitleBarIconHeightProperty);
      set => SetValue(TitleBarIconHeightProperty, value);
    }

    /// <summary>
    /// Width and height are separate properties that share the same 16 default. Setting only the
    /// width to 24 gives a 24 by 16 size.
    /// </summary>
    public static readonly DependencyProperty TitleBarIconWidthProperty = DependencyProperty.Register(
      "TitleBarIconWidth", typeof(double), typeof(DialogControl), new PropertyMetadata(16d));

    public double TitleBarIconWidth
    {
      get => (double) GetValue(TitleBarIconWidthProperty);
      set => SetValue(TitleBarIconWidthProperty, value);
    }

    #endregion Title Bar Icon

    #region Title Bar Title Text

    /// <summary>
    /// The default FontFamily object is created once, when the type initializes. Every instance
    /// that never sets this property returns that same shared object.
    /// </summary>
    public static readonly DependencyProperty TitleBarTitleTextFontFamilyProperty = DependencyProperty.Register(
      "TitleBarTitleTextFontFamily", typeof(FontFamily), typeof(DialogControl),
      new PropertyMetadata(new FontFamily("Segoe UI")));

    public FontFamily TitleBarTitleTextFontFamily
    {
      get => (FontFamily) GetValue(TitleBarTitleTextFontFamilyProperty);
      set => SetValue(TitleBarTitleTextFontFamilyProperty, value);
    }

    /// <summary>
    /// FontStyles.Normal is the library's named upright style. A struct default such as this is
    /// stored once in the metadata and copied out on each read.
    /// </summary>
    public static readonly DependencyProperty TitleBarTitleTextFontStyleProperty = DependencyProperty.Register(
      "TitleBarTitleTextFontStyle", typeof(FontStyle), typeof(DialogControl),
      new PropertyMetadata(FontStyles.Normal));

    public FontStyle TitleBarTitleTextFontStyle
    {
      get => (FontStyle) GetValue(TitleBarTitleTextFontStyleProperty);
      set => SetValue(TitleBarTitleTextFontStyleProperty, value);
    }

    /// <summary>
    /// FontWeights.Regular is the named weight 400 on the OpenType scale, the same value as
    /// FontWeights.Normal.
    /// </summary>
    public static readonly DependencyProperty TitleBarTitleTextFontWeightProperty = DependencyProperty.Register(
      "TitleBarTitleTextFontWeight", typeof(FontWeight), typeof(DialogControl),
      new PropertyMetadata(FontWeights.Regular));

    public FontWeight TitleBarTitleTextFontWeight
    {
      get => (FontWeight) GetValue(TitleBarTitleTextFontWeightProperty);
      set => SetValue(TitleBarTitleTextFontWeightProperty, value);
    }

    /// <summary>
    /// WPF measures font size in device-independent units of 1/96 inch. The 14 default is therefore
    /// 14 × 72 / 96 = 10.5 points.
    /// </summary>
    public static readonly DependencyProperty TitleBarTitleTextFontSizeProperty = DependencyProperty.Register(
      "TitleBarTitleTextFontSize", typeof(double), typeof(DialogControl), new PropertyMetadata(14d));

    public double TitleBarTitleTextFontSize
    {
      get => (double) GetValue(TitleBarTitleTextFontSizeProperty);
      set => SetValue(TitleBarTitleTextFontSizeProperty, value);
    }

    /// <summary>
    /// Null by default. Unlike the font properties, the foreground brush has no concrete default.
    /// </summary>
    public static readonly DependencyProperty TitleBarTitleTextForegroundProperty = DependencyProperty.Register(
      "TitleBarTitleTextForeground", typeof(Brush), typeof(DialogControl), new PropertyMetadata(default(Brush)));

    public Brush TitleBarTitleTextForeground
    {
      get => (Brush) GetValue(TitleBarTitleTextForegroundProperty);
      set => SetValue(TitleBarTitleTextForegroundProperty, value);
    }

    /// <summary>
    /// Defaults to string.Empty, not null, so a control whose title was never set returns "" and
    /// string members can be called on it. An explicit null is still accepted, because no
    /// validation callback is registered.
    /// </summary>
    public static readonly DependencyProperty TitleBarTitleTextProperty = DependencyProperty.Register(
      "TitleBarTitleText", typeof(string), typeof(DialogControl), new PropertyMetadata(string.Empty));

    public string TitleBarTitleText
    {
      get => (string) GetValue(TitleBarTitleTextProperty);
      set => SetValue(TitleBarTitleTextProperty, value);
    }

    /// <summary>
    /// Center is the vertical default for the title text. The horizontal default registered next is
    /// Left, so untouched title text starts at the leading edge and is centred top to bottom.
    /// </summary>
    public static readonly DependencyProperty TitleBarTitleTextVerticalAlignmentProperty =
      DependencyProperty.Register(
        "TitleBarTitleTextVerticalAlignment", typeof(VerticalAlignment), typeof(DialogControl),
        new PropertyMetadata(VerticalAlignment.Center));

    public VerticalAlignment TitleBarTitleTextVerticalAlignment
    {
      get => (VerticalAlignment) GetValue(TitleBarTitleTextVerticalAlignmentProperty);
      set => SetValue(TitleBarTitleTextVerticalAlignmentProperty, value);
    }

    public static readonly DependencyProperty TitleBarTitleTextHorizontalAlignmentProperty =
      DependencyProperty.Register(
        "TitleBarTitleTextHorizontalAlignment", typeof(HorizontalAlignment), typeof(DialogControl),
        new PropertyMetadata(HorizontalAlignment.Left));

    public HorizontalAlignment TitleBarTitleTextHorizontalAlignment
    {
      get => (HorizontalAlignment) GetValue(TitleBarTitleTextHorizontalAlignmentProperty);
      set => SetValue(TitleBarTitleTextHorizontalAlignmentProperty, value);
    }

    #endregion Title Bar Title Text

    #region Title Bar Button - Minimize

    /// <summary>
    /// Bubble routing means the event is raised on this control first and then visits each ancestor
    /// in turn. A window that contains the dialog can handle it with no reference to the inner
    /// buttons. A handler that sets Handled to true stops later handlers that did not register to
    /// receive handled events.
    /// </summary>
    public static readonly RoutedEvent ButtonMinimizeClickEvent = EventManager.RegisterRoutedEvent(
      "ButtonMinimizeClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DialogControl));

    /// <summary>
    /// The custom add and remove accessors keep handlers in the element's routed-handler store, not
    /// in a delegate field. Handlers attached through this event and those attached with AddHandler
    /// on this control share one list and are removed the same way.
    /// </summary>
    public event RoutedEventHandler ButtonMinimizeClick
    {
      add => AddHandler(ButtonMinimizeClickEvent, value);
      remove => RemoveHandler(ButtonMinimizeClickEvent, value);
    }

    /// <summary>
    /// Raises a new args object for this control's event instead of passing the inner button's args
    /// on. RaiseEvent sets Source to this control when none is given, so listeners see the dialog
    /// as the source. The incoming args are not marked handled, so the inner Click also keeps
    /// bubbling to ancestors on its own.
    /// </summary>
    private void ButtonMinimize_Click(object sender, RoutedEventArgs e)
    {
      RaiseEvent(new RoutedEventArgs(ButtonMinimizeClickEvent));
    }

    #endregion Title Bar Button - Minimize

    #region Title Bar Button - Close

    /// <summary>
    /// The close event has two raisers in this class: the close button handler and Grid_MouseDown.
    /// Handlers must expect it from either one, because the args do not say which path raised it.
    /// </summary>
    public static readonly RoutedEvent ButtonCloseClickEvent = EventManager.RegisterRoutedEvent(
      "ButtonCloseClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DialogControl));

    public event RoutedEventHandler ButtonCloseClick
    {
      add => AddHandler(ButtonCloseClickEvent, value);
      remove => RemoveHandler(ButtonCloseClickEvent, value);
    }

    /// <summary>
    /// Same pattern as the minimize handler: the sender and the original args are ignored, and only
    /// the dialog-level close event is raised.
    /// </summary>
    private void ButtonClose_Click(object sender, RoutedEventArgs e)
    {
      RaiseEvent(new RoutedEventArgs(ButtonCloseClickEvent));
    }

    #endregion Title Bar Button - Close

    #endregion Title Bar

    #region Content

    /// <summary>
    /// The one-argument CornerRadius constructor gives all four corners a radius of 8.
    /// </summary>
    public static readonly DependencyProperty ContentCornerRadiusProperty = DependencyProperty.Register(
      "ContentCornerRadius", typeof(CornerRadius), typeof(DialogControl),
      new PropertyMetadata(new CornerRadius(8d)));

    public CornerRadius ContentCornerRadius
    {
      get => (CornerRadius) GetValue(ContentCornerRadiusProperty);
      set => SetValue(ContentCornerRadiusProperty, value);
    }

    /// <summary>
    /// The one-argument Thickness constructor gives a uniform zero width on every side.
    /// ContentBorderBrush also defaults to null, so both values must be set before a visible
    /// content border can appear.
    /// </summary>
    public static readonly DependencyProperty ContentBorderThicknessProperty = DependencyProperty.Register(
      "ContentBorderThickness", typeof(Thickness), typeof(DialogControl),
      new PropertyMetadata(new Thickness(0d)));

    public Thickness ContentBorderThickness
    {
      get => (Thickness) GetValue(ContentBorderThicknessProperty);
      set => SetValue(ContentBorderThicknessProperty, value);
    }

    /// <summary>
    /// Null by default, like the other brushes in this control. Only the thickness, padding, corner
    /// and alignment settings have concrete defaults.
    /// </summary>
    public static readonly DependencyProperty ContentBorderBrushProperty = DependencyProperty.Register(
      "ContentBorderBrush", typeof(Brush), typeof(DialogControl),
      new PropertyMetadata(default(Brush)));

    public Brush ContentBorderBrush
    {
      get => (Brush) GetValue(ContentBorderBrushProperty);
      set => SetValue(ContentBorderBrushProperty, value);
    }

    public static readonly DependencyProperty ContentBackgroundProperty = DependencyProperty.Register(
      "ContentBackground", typeof(Brush), typeof(DialogControl),
      new PropertyMetadata(default(Brush)));

    public Brush ContentBackground
    {
      get => (Brush) GetValue(ContentBackgroundProperty);
      set => SetValue(ContentBackgroundProperty, value);
    }

    /// <summary>
    /// Thickness(16d) sets 16 on the left, top, right and bottom. That adds 32 to the total width
    /// and 32 to the total height of whatever uses it.
    /// </summary>
    public static readonly DependencyProperty ContentPaddingProperty = DependencyProperty.Register(
      "ContentPadding", typeof(Thickness), typeof(DialogControl),
      new PropertyMetadata(new Thickness(16d)));

    public Thickness ContentPadding
    {
      get => (Thickness) GetValue(ContentPaddingProperty);
      set => SetValue(ContentPaddingProperty, value);
    }

    /// <summary>
    /// The vertical and horizontal content alignments both default to Center. Unlike the title
    /// text, the content starts centred on both axes.
    /// </summary>
    public static readonly DependencyProperty ContentVerticalAlignmentProperty = DependencyProperty.Register(
      "ContentVerticalAlignment", typeof(VerticalAlignment), typeof(DialogControl),
      new PropertyMetadata(VerticalAlignment.Center));

    public VerticalAlignment ContentVerticalAlignment
    {
      get => (VerticalAlignment) GetValue(ContentVerticalAlignmentProperty);
      set => SetValue(ContentVerticalAlignmentProperty, value);
    }

    public static readonly DependencyProperty ContentHorizontalAlignmentProperty = DependencyProperty.Register(
      "ContentHorizontalAlignment", typeof(HorizontalAlignment), typeof(DialogControl),
      new PropertyMetadata(HorizontalAlignment.Center));

    public HorizontalAlignment ContentHorizontalAlignment
    {
      get => (HorizontalAlignment) GetValue(ContentHorizontalAlignmentProperty);
      set => SetValue(ContentHorizontalAlignmentProperty, value);
    }

    #region Information

    #region Information Icon

    /// <summary>
    /// The information icon has the same null source and 16 by 16 defaults as the title bar icon,
    /// but its values are independent. Changing one icon never resizes the other.
    /// </summary>
    public static readonly DependencyProperty InformationIconSourceProperty = DependencyProperty.Register(
      "InformationIconSource", typeof(ImageSource), typeof(DialogControl),
      new PropertyMetadata(default(ImageSource)));

    public ImageSource InformationIconSource
    {
      get => (ImageSource) GetValue(InformationIconSourceProperty);
      set => SetValue(InformationIconSourceProperty, value);
    }

    public static readonly DependencyProperty InformationIconHeightProperty = DependencyProperty.Register(
      "InformationIconHeight", typeof(double), typeof(DialogControl), new PropertyMetadata(16d));

    public double InformationIconHeight
    {
      get => (double) GetValue(InformationIconHeightProperty);
      set => SetValue(InformationIconHeightProperty, value);
    }

    public static readonly DependencyProperty InformationIconWidthProperty = DependencyProperty.Register(
      "InformationIconWidth", typeof(double), typeof(DialogControl), new PropertyMetadata(16d));

    public double InformationIconWidth
    {
      get => (double) GetValue(InformationIconWidthProperty);
      set => SetValue(InformationIconWidthProperty, value);
    }

    #endregion Information Icon

    /// <summary>
    /// Null by default. This background is separate from ContentBackground and ControlBackground,
    /// so each of the three can be set on its own.
    /// </summary>
    public static readonly DependencyProperty InformationBackgroundProperty = DependencyProperty.Register(
      "InformationBackground", typeof(Brush), typeof(DialogControl), new PropertyMetadata(default(Brush)));

    public Brush InformationBackground
    {
      get => (Brush) GetValue(InformationBackgroundProperty);
      set => SetValue(InformationBackgroundProperty, value);
    }

    /// <summary>
    /// A uniform 8 on every side, which adds 16 per axis. That is half of the content padding
    /// default.
    /// </summary>
    public static readonly DependencyProperty InformationPaddingProperty = DependencyProperty.Register(
      "InformationPadding", typeof(Thickness), typeof(DialogControl),
      new PropertyMetadata(new Thickness(8d)));

    public Thickness InformationPadding
    {
      get => (Thickness) GetValue(InformationPaddingProperty);
      set => SetValue(InformationPaddingProperty, value);
    }

    #region Information Text

    /// <summary>
    /// The information text fonts repeat the title text defaults: Segoe UI, Normal style, Regular
    /// weight and 14 units. Each is its own property, so the two text blocks can be restyled apart.
    /// </summary>
    public static readonly DependencyProperty InformationTextFontFamilyProperty = DependencyProperty.Register(
      "InformationTextFontFamily", typeof(FontFamily), typeof(DialogControl),
      new PropertyMetadata(new FontFamily("Segoe UI")));

    public FontFamily InformationTextFontFamily
    {
      get => (FontFamily) GetValue(InformationTextFontFamilyProperty);
      set => SetValue(InformationTextFontFamilyProperty, value);
    }

    public static readonly DependencyProperty InformationTextFontStyleProperty = DependencyProperty.Register(
      "InformationTextFontStyle", typeof(FontStyle), typeof(DialogControl),
      new PropertyMetadata(FontStyles.Normal));

    public FontStyle InformationTextFontStyle
    {
      get => (FontStyle) GetValue(InformationTextFontStyleProperty);
      set => SetValue(InformationTextFontStyleProperty, value);
    }

    public static readonly DependencyProperty InformationTextFontWeightProperty = DependencyProperty.Register(
      "InformationTextFontWeight", typeof(FontWeight), typeof(DialogControl),
      new PropertyMetadata(FontWeights.Regular));

    public FontWeight InformationTextFontWeight
    {
      get => (FontWeight) GetValue(InformationTextFontWeightProperty);
      set => SetValue(InformationTextFontWeightProperty, value);
    }

    public static readonly DependencyProperty InformationTextFontSizeProperty = DependencyProperty.Register(
      "InformationTextFontSize", typeof(double), typeof(DialogControl), new PropertyMetadata(14d));

    public double InformationTextFontSize
    {
      get => (double) GetValue(InformationTextFontSizeProperty);
      set => SetValue(InformationTextFontSizeProperty, value);
    }

    public static readonly DependencyProperty InformationTextForegroundProperty = DependencyProperty.Register(
      "InformationTextForeground", typeof(Brush), typeof(DialogControl), new PropertyMetadata(default(Brush)));

    public Brush InformationTextForeground
    {
      get => (Brush) GetValue(InformationTextForegroundProperty);
      set => SetValue(InformationTextForegroundProperty, value);
    }

    /// <summary>
    /// Defaults to an empty string for the same reason as the title text: reads return "" and not
    /// null until something is assigned.
    /// </summary>
    public static readonly DependencyProperty InformationTextProperty = DependencyProperty.Register(
      "InformationText", typeof(string), typeof(DialogControl), new PropertyMetadata(string.Empty));

    public string InformationText
    {
      get => (string) GetValue(InformationTextProperty);
      set => SetValue(InformationTextProperty, value);
    }

    #endregion Information Text

    #region Information Image

    /// <summary>
    /// The image source is null by default and is independent of the information icon source. Both
    /// can be set at once.
    /// </summary>
    public static readonly DependencyProperty InformationImageSourceProperty = DependencyProperty.Register(
      "InformationImageSource", typeof(ImageSource), typeof(DialogControl),
      new PropertyMetadata(default(ImageSource)));

    public ImageSource InformationImageSource
    {
      get => (ImageSource) GetValue(InformationImageSourceProperty);
      set => SetValue(InformationImageSourceProperty, value);
    }

    /// <summary>
    /// The information image defaults are not square: 100 high and 432 wide. The icons, by
    /// contrast, default to 16 by 16.
    /// </summary>
    public static readonly DependencyProperty InformationImageHeightProperty = DependencyProperty.Register(
      "InformationImageHeight", typeof(double), typeof(DialogControl), new PropertyMetadata(100d));

    public double InformationImageHeight
    {
      get => (double) GetValue(InformationImageHeightProperty);
      set => SetValue(InformationImageHeightProperty, value);
    }

    public static readonly DependencyProperty InformationImageWidthProperty = DependencyProperty.Register(
      "InformationImageWidth", typeof(double), typeof(DialogControl), new PropertyMetadata(432d));

    public double InformationImageWidth
    {
      get => (double) GetValue(InformationImageWidthProperty);
      set => SetValue(InformationImageWidthProperty, value);
    }

    #endregion Information Image

    #endregion Information
    
    #region Buttons

    #region Button Left

    /// <summary>
    /// Defaults to Visible. In WPF, Hidden keeps the element's layout space while Collapsed removes
    /// it, so the choice decides whether the remaining button shifts.
    /// </summary>
    public static readonly DependencyProperty LeftButtonVisibilityProperty = DependencyProperty.Register(
      "LeftButtonVisibility", typeof(Visibility), typeof(DialogControl),
      new PropertyMetadata(Visibility.Visible));

    public Visibility LeftButtonVisibility
    {
      get => (Visibility) GetValue(LeftButtonVisibilityProperty);
      set => SetValue(LeftButtonVisibilityProperty, value);
    }

    /// <summary>
    /// A radius of 18 on every corner of the left button, larger than the content's 8.
    /// </summary>
    public static readonly DependencyProperty LeftButtonCornerRadiusProperty = DependencyProperty.Register(
      "LeftButtonCornerRadius", typeof(CornerRadius), typeof(DialogControl),
      new PropertyMetadata(new CornerRadius(18d)));

    public CornerRadius LeftButtonCornerRadius
    {
      get => (CornerRadius) GetValue(LeftButtonCornerRadiusProperty);
      set => SetValue(LeftButtonCornerRadiusProperty, value);
    }

    /// <summary>
    /// A uniform 1 unit border on every side. The border brush defaults to null, so a brush must be
    /// set for a border value to be visible.
    /// </summary>
    public static readonly DependencyProperty LeftButtonBorderThicknessProperty = DependencyProperty.Register(
      "LeftButtonBorderThickness", typeof(Thickness), typeof(DialogControl),
      new PropertyMetadata(new Thickness(1d)));

    public Thickness LeftButtonBorderThickness
    {
      get => (Thickness) GetValue(LeftButtonBorderThicknessProperty);
      set => SetValue(LeftButtonBorderThicknessProperty, value);
    }

    public static readonly DependencyProperty LeftButtonBorderBrushProperty = DependencyProperty.Register(
      "LeftButtonBorderBrush", typeof(Brush), typeof(DialogControl),
      new PropertyMetadata(default(Brush)));

    public Brush LeftButtonBorderBrush
    {
      get => (Brush) GetValue(LeftButtonBorderBrushProperty);
      set => SetValue(LeftButtonBorderBrushProperty, value);
    }

    public static readonly DependencyProperty LeftButtonBackgroundProperty = DependencyProperty.Register(
      "LeftButtonBackground", typeof(Brush), typeof(DialogControl),
      new PropertyMetadata(default(Brush)));

    public Brush LeftButtonBackground
    {
      get => (Brush) GetValue(LeftButtonBackgroundProperty);
      set => SetValue(LeftButtonBackgroundProperty, value);
    }

    /// <summary>
    /// The four-argument Thickness takes left, top, right and bottom in that order. The values 12,
    /// 8, 12, 8 give 12 on the sides and 8 above and below, which adds 24 to the width and 16 to
    /// the height.
    /// </summary>
    public static readonly DependencyProperty LeftButtonPaddingProperty = DependencyProperty.Register(
      "LeftButtonPadding", typeof(Thickness), typeof(DialogControl),
      new PropertyMetadata(new Thickness(12d, 8d, 12d, 8d)));

    public Thickness LeftButtonPadding
    {
      get => (Thickness) GetValue(LeftButtonPaddingProperty);
      set => SetValue(LeftButtonPaddingProperty, value);
    }

    /// <summary>
    /// default(bool) is false, so neither button is marked as cancel unless a host sets it. Nothing
    /// links this value to RightButtonIsCancel, so both can be true at the same time.
    /// </summary>
    public static readonly DependencyProperty LeftButtonIsCancelProperty = DependencyProperty.Register(
      "LeftButtonIsCancel", typeof(bool), typeof(DialogControl), new PropertyMetadata(default(bool)));

    public bool LeftButtonIsCancel
    {
      get => (bool) GetValue(LeftButtonIsCancelProperty);
      set => SetValue(LeftButtonIsCancelProperty, value);
    }

    /// <summary>
    /// The default is written as the literal true, because default(bool) would leave the button
    /// disabled.
    /// </summary>
    public static readonly DependencyProperty LeftButtonIsEnabledProperty = DependencyProperty.Register(
      "LeftButtonIsEnabled", typeof(bool), typeof(DialogControl), new PropertyMetadata(true));

    public bool LeftButtonIsEnabled
    {
      get => (bool) GetValue(LeftButtonIsEnabledProperty);
      set => SetValue(LeftButtonIsEnabledProperty, value);
    }

    #region Button Left - Icon

    /// <summary>
    /// Both the icon dock and the text dock for the left button default to Dock.Right. They are
    /// separate properties, so one can be changed without the other.
    /// </summary>
    public static readonly DependencyProperty LeftButtonIconDockProperty = DependencyProperty.Register(
      "LeftButtonIconDock", typeof(Dock), typeof(DialogControl), new PropertyMetadata(Dock.Right));

    public Dock LeftButtonIconDock
    {
      get => (Dock) GetValue(LeftButtonIconDockProperty);
      set => SetValue(LeftButtonIconDockProperty, value);
    }

    public static readonly DependencyProperty LeftButtonIconSourceProperty = DependencyProperty.Register(
      "LeftButtonIconSource", typeof(ImageSource), typeof(DialogControl),
      new PropertyMetadata(default(ImageSource)));

    public ImageSource LeftButtonIconSource
    {
      get => (ImageSource) GetValue(LeftButtonIconSourceProperty);
      set => SetValue(LeftButtonIconSourceProperty, value);
    }

    public static readonly DependencyProperty LeftButtonIconHeightProperty = DependencyProperty.Register(
      "LeftButtonIconHeight", typeof(double), typeof(DialogControl), new PropertyMetadata(16d));

    public double LeftButtonIconHeight
    {
      get => (double) GetValue(LeftButtonIconHeightProperty);
      set => SetValue(LeftButtonIconHeightProperty, value);
    }

    public static readonly DependencyProperty LeftButtonIconWidthProperty = DependencyProperty.Register(
      "LeftButtonIconWidth", typeof(double), typeof(DialogControl), new PropertyMetadata(16d));

    public double LeftButtonIconWidth
    {
      get => (double) GetValue(LeftButtonIconWidthProperty);
      set => SetValue(LeftButtonIconWidthProperty, value);
    }

    #endregion Button Left - Icon

    #region Button Left - Text

    /// <summary>
    /// This text dock defaults to Right, the same value as LeftButtonIconDock, and has its own
    /// identifier.
    /// </summary>
    public static readonly DependencyProperty LeftButtonTextDockProperty = DependencyProperty.Register(
      "LeftButtonTextDock", typeof(Dock), typeof(DialogControl), new PropertyMetadata(Dock.Right));

    public Dock LeftButtonTextDock
    {
      get => (Dock) GetValue(LeftButtonTextDockProperty);
      set => SetValue(LeftButtonTextDockProperty, value);
    }

    public static readonly DependencyProperty LeftButtonTextFontFamilyProperty = DependencyProperty.Register(
      "LeftButtonTextFontFamily", typeof(FontFamily), typeof(DialogControl),
      new PropertyMetadata(new FontFamily("Segoe UI")));

    public FontFamily LeftButtonTextFontFamily
    {
      get => (FontFamily) GetValue(LeftButtonTextFontFamilyProperty);
      set => SetValue(LeftButtonTextFontFamilyProperty, value);
    }

    public static readonly DependencyProperty LeftButtonTextFontStyleProperty = DependencyProperty.Register(
      "LeftButtonTextFontStyle", typeof(FontStyle), typeof(DialogControl), new PropertyMetadata(FontStyles.Normal));

    public FontStyle LeftButtonTextFontStyle
    {
      get => (FontStyle) GetValue(LeftButtonTextFontStyleProperty);
      set => SetValue(LeftButtonTextFontStyleProperty, value);
    }

    public static readonly DependencyProperty LeftButtonTextFontWeightProperty = DependencyProperty.Register(
      "LeftButtonTextFontWeight", typeof(FontWeight), typeof(DialogControl),
      new PropertyMetadata(FontWeights.Regular));

    public FontWeight LeftButtonTextFontWeight
    {
      get => (FontWeight) GetValue(LeftButtonTextFontWeightProperty);
      set => SetValue(LeftButtonTextFontWeightProperty, value);
    }

    public static readonly DependencyProperty LeftButtonTextFontSizeProperty = DependencyProperty.Register(
      "LeftButtonTextFontSize", typeof(double), typeof(DialogControl), new PropertyMetadata(14d));

    public double LeftButtonTextFontSize
    {
      get => (double) GetValue(LeftButtonTextFontSizeProperty);
      set => SetValue(LeftButtonTextFontSizeProperty, value);
    }

    public static readonly DependencyProperty LeftButtonTextForegroundProperty = DependencyProperty.Register(
      "LeftButtonTextForeground", typeof(Brush), typeof(DialogControl), new PropertyMetadata(default(Brush)));

    public Brush LeftButtonTextForeground
    {
      get => (Brush) GetValue(LeftButtonTextForegroundProperty);
      set => SetValue(LeftButtonTextForegroundProperty, value);
    }

    /// <summary>
    /// Empty by default, like the other text properties in this control.
    /// </summary>
    public static readonly DependencyProperty LeftButtonTextProperty = DependencyProperty.Register(
      "LeftButtonText", typeof(string), typeof(DialogControl), new PropertyMetadata(string.Empty));

    public string LeftButtonText
    {
      get => (string) GetValue(LeftButtonTextProperty);
      set => SetValue(LeftButtonTextProperty, value);
    }

    #endregion Button Left - Text

    /// <summary>
    /// The left button's click is exposed as a bubbling routed event, registered the same way as
    /// the title bar events.
    /// </summary>
    public static readonly RoutedEvent LeftButtonClickEvent = EventManager.RegisterRoutedEvent(
      "LeftButtonClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DialogControl));

    public event RoutedEventHandler LeftButtonClick
    {
      add => AddHandler(LeftButtonClickEvent, value);
      remove => RemoveHandler(LeftButtonClickEvent, value);
    }

    /// <summary>
    /// Re-raises the inner click as LeftButtonClick, with this control as the source. The inner
    /// args are left unhandled, so the original Click keeps bubbling as well.
    /// </summary>
    private void ButtonLeft_Click(object sender, RoutedEventArgs e)
    {
      RaiseEvent(new RoutedEventArgs(LeftButtonClickEvent));
    }

    #endregion Button Left

    #region Button Right

    /// <summary>
    /// The right button block repeats the left button block property for property, with identical
    /// defaults, including Visible, a radius of 18, a border of 1 and padding of 12, 8, 12, 8. Each
    /// property has its own identifier, so a change on one side never affects the other.
    /// </summary>
    public static readonly DependencyProperty RightButtonVisibilityProperty = DependencyProperty.Register(
      "RightButtonVisibility", typeof(Visibility), typeof(DialogControl),
      new PropertyMetadata(Visibility.Visible));

    public Visibility RightButtonVisibility
    {
      get => (Visibility) GetValue(RightButtonVisibilityProperty);
      set => SetValue(RightButtonVisibilityProperty, value);
    }

    public static readonly DependencyProperty RightButtonCornerRadiusProperty = DependencyProperty.Register(
      "RightButtonCornerRadius", typeof(CornerRadius), typeof(DialogControl),
      new PropertyMetadata(new CornerRadius(18d)));

    public CornerRadius RightButtonCornerRadius
    {
      get => (CornerRadius) GetValue(RightButtonCornerRadiusProperty);
      set => SetValue(RightButtonCornerRadiusProperty, value);
    }

    public static readonly DependencyProperty RightButtonBorderThicknessProperty = DependencyProperty.Register(
      "RightButtonBorderThickness", typeof(Thickness), typeof(DialogControl),
      new PropertyMetadata(new Thickness(1d)));

    public Thickness RightButtonBorderThickness
    {
      get => (Thickness) GetValue(RightButtonBorderThicknessProperty);
      set => SetValue(RightButtonBorderThicknessProperty, value);
    }

    public static readonly DependencyProperty RightButtonBorderBrushProperty = DependencyProperty.Register(
      "RightButtonBorderBrush", typeof(Brush), typeof(DialogControl),
      new PropertyMetadata(default(Brush)));

    public Brush RightButtonBorderBrush
    {
      get => (Brush) GetValue(RightButtonBorderBrushProperty);
      set => SetValue(RightButtonBorderBrushProperty, value);
    }

    public static readonly DependencyProperty RightButtonBackgroundProperty = DependencyProperty.Register(
      "RightButtonBackground", typeof(Brush), typeof(DialogControl),
      new PropertyMetadata(default(Brush)));

    public Brush RightButtonBackground
    {
      get => (Brush) GetValue(RightButtonBackgroundProperty);
      set => SetValue(RightButtonBackgroundProperty, value);
    }

    public static readonly DependencyProperty RightButtonPaddingProperty = DependencyProperty.Register(
      "RightButtonPadding", typeof(Thickness), typeof(DialogControl),
      new PropertyMetadata(new Thickness(12d, 8d, 12d, 8d)));

    public Thickness RightButtonPadding
    {
      get => (Thickness) GetValue(RightButtonPaddingProperty);
      set => SetValue(RightButtonPaddingProperty, value);
    }

    /// <summary>
    /// This also defaults to false. Both IsCancel properties are independent booleans with no check
    /// that at most one is true.
    /// </summary>
    public static readonly DependencyProperty RightButtonIsCancelProperty = DependencyProperty.Register(
      "RightButtonIsCancel", typeof(bool), typeof(DialogControl), new PropertyMetadata(default(bool)));

    public bool RightButtonIsCancel
    {
      get => (bool) GetValue(RightButtonIsCancelProperty);
      set => SetValue(RightButtonIsCancelProperty, value);
    }

    /// <summary>
    /// Enabled by default for the same reason as the left button: the literal true is used instead
    /// of default(bool).
    /// </summary>
    public static readonly DependencyProperty RightButtonIsEnabledProperty = DependencyProperty.Register(
      "RightButtonIsEnabled", typeof(bool), typeof(DialogControl), new PropertyMetadata(true));

    public bool RightButtonIsEnabled
    {
      get => (bool) GetValue(RightButtonIsEnabledProperty);
      set => SetValue(RightButtonIsEnabledProperty, value);
    }

    #region Button Right - Icon

    /// <summary>
    /// The icon dock and the text dock of the right button both default to Dock.Right, matching the
    /// left button.
    /// </summary>
    public static readonly DependencyProperty RightButtonIconDockProperty = DependencyProperty.Register(
      "RightButtonIconDock", typeof(Dock), typeof(DialogControl), new PropertyMetadata(Dock.Right));

    public Dock RightButtonIconDock
    {
      get => (Dock) GetValue(RightButtonIconDockProperty);
      set => SetValue(RightButtonIconDockProperty, value);
    }

    public static readonly DependencyProperty RightButtonIconSourceProperty = DependencyProperty.Register(
      "RightButtonIconSource", typeof(ImageSource), typeof(DialogControl),
      new PropertyMetadata(default(ImageSource)));

    public ImageSource RightButtonIconSource
    {
      get => (ImageSource) GetValue(RightButtonIconSourceProperty);
      set => SetValue(RightButtonIconSourceProperty, value);
    }

    public static readonly DependencyProperty RightButtonIconHeightProperty = DependencyProperty.Register(
      "RightButtonIconHeight", typeof(double), typeof(DialogControl), new PropertyMetadata(16d));

    public double RightButtonIconHeight
    {
      get => (double) GetValue(RightButtonIconHeightProperty);
      set => SetValue(RightButtonIconHeightProperty, value);
    }
    
    public static readonly DependencyProperty RightButtonIconWidthProperty = DependencyProperty.Register(
      "RightButtonIconWidth", typeof(double), typeof(DialogControl), new PropertyMetadata(16d));

    public double RightButtonIconWidth
    {
      get => (double) GetValue(RightButtonIconWidthProperty);
      set => SetValue(RightButtonIconWidthProperty, value);
    }

    #endregion Button Right - Icon

    #region Button Right - Text
    
    public static readonly DependencyProperty RightButtonTextDockProperty = DependencyProperty.Register(
      "RightButtonTextDock", typeof(Dock), typeof(DialogControl), new PropertyMetadata(Dock.Right));

    public Dock RightButtonTextDock
    {
      get => (Dock) GetValue(RightButtonTextDockProperty);
      set => SetValue(RightButtonTextDockProperty, value);
    }

    public static readonly DependencyProperty RightButtonTextFontFamilyProperty = DependencyProperty.Register(
      "RightButtonTextFontFamily", typeof(FontFamily), typeof(DialogControl),
      new PropertyMetadata(new FontFamily("Segoe UI")));

    public FontFamily RightButtonTextFontFamily
    {
      get => (FontFamily) GetValue(RightButtonTextFontFamilyProperty);
      set => SetValue(RightButtonTextFontFamilyProperty, value);
    }

    public static readonly DependencyProperty RightButtonTextFontStyleProperty = DependencyProperty.Register(
      "RightButtonTextFontStyle", typeof(FontStyle), typeof(DialogControl), new PropertyMetadata(FontStyles.Normal));

    public FontStyle RightButtonTextFontStyle
    {
      get => (FontStyle) GetValue(RightButtonTextFontStyleProperty);
      set => SetValue(RightButtonTextFontStyleProperty, value);
    }

    public static readonly DependencyProperty RightButtonTextFontWeightProperty = DependencyProperty.Register(
      "RightButtonTextFontWeight", typeof(FontWeight), typeof(DialogControl),
      new PropertyMetadata(FontWeights.Regular));

    public FontWeight RightButtonTextFontWeight
    {
      get => (FontWeight) GetValue(RightButtonTextFontWeightProperty);
      set => SetValue(RightButtonTextFontWeightProperty, value);
    }

    public static readonly DependencyProperty RightButtonTextFontSizeProperty = DependencyProperty.Register(
      "RightButtonTextFontSize", typeof(double), typeof(DialogControl), new PropertyMetadata(14d));

    public double RightButtonTextFontSize
    {
      get => (double) GetValue(RightButtonTextFontSizeProperty);
      set => SetValue(RightButtonTextFontSizeProperty, value);
    }

    public static readonly DependencyProperty RightButtonTextForegroundProperty = DependencyProperty.Register(
      "RightButtonTextForeground", typeof(Brush), typeof(DialogControl), new PropertyMetadata(default(Brush)));

    public Brush RightButtonTextForeground
    {
      get => (Brush) GetValue(RightButtonTextForegroundProperty);
      set => SetValue(RightButtonTextForegroundProperty, value);
    }

    public static readonly DependencyProperty RightButtonTextProperty = DependencyProperty.Register(
      "RightButtonText", typeof(string), typeof(DialogControl), new PropertyMetadata(string.Empty));

    public string RightButtonText
    {
      get => (string) GetValue(RightButtonTextProperty);
      set => SetValue(RightButtonTextProperty, value);
    }
    
    #endregion Button Right - Text

    /// <summary>
    /// Registered with Bubble routing like LeftButtonClick, so a host can tell the two buttons
    /// apart by event identity alone.
    /// </summary>
    public static readonly RoutedEvent RightButtonClickEvent = EventManager.RegisterRoutedEvent(
      "RightButtonClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DialogControl));

    public event RoutedEventHandler RightButtonClick
    {
      add => AddHandler(RightButtonClickEvent, value);
      remove => RemoveHandler(RightButtonClickEvent, value);
    }

    /// <summary>
    /// Raises RightButtonClick from this control and ignores the sender and the incoming args.
    /// </summary>
    private void ButtonRight_Click(object sender, RoutedEventArgs e)
    {
      RaiseEvent(new RoutedEventArgs(RightButtonClickEvent));
    }

    #endregion Button Right
    
    #endregion Buttons

    #endregion Content

    /// <summary>
    /// InitializeComponent loads the markup, creates the named elements and connects their
    /// handlers, so code that touches those elements must run after it. Dependency property
    /// defaults come from the static metadata and can be read even before this call.
    /// </summary>
    public DialogControl()
    {
      InitializeComponent();
    }
    
    /// <summary>
    /// A press of any mouse button on the grid (left, right or middle) raises the same close event
    /// as the close button, with no way for listeners to tell the two apart. The
    /// MouseButtonEventArgs is not marked handled, so the original MouseDown keeps bubbling to
    /// ancestors.
    /// </summary>
    private void Grid_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      RaiseEvent(new RoutedEventArgs(ButtonCloseClickEvent));
    }
  }
}

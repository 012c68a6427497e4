/*
 * A WPF composite control that shows a header, a slogan, an information area and an action button,
 * all styled from outside through dependency properties. Each wrapper property passes its value to
 * GetValue or SetValue, and an unset property reads back the default registered in its metadata
 * further down. No registration has a change callback, so values are only stored and handed back.
 * A click reaching Button_Click is raised again as the control's own bubbling ButtonClick routed
 * event, so a host can handle it without reaching into the control's children.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace windows_podutility.Views.Controls
{
    public partial class ProjectControl : UserControl
    {
        /* Properties list
         * http://www.wpftutorial.net/DependencyProperties.html
         * https://wpf-tutorial.com/custom-controls/dependency-properties/
         */

        #region Dependency properties
        // Control
        public CornerRadius ControlCornerRadius { get { return (CornerRadius)GetValue(ControlCornerRadiusProperty); } set { SetValue(ControlCornerRadiusProperty, value); } }
        /// <summary>
        /// Each wrapper only forwards to GetValue or SetValue. WPF's XAML loader and data bindings
        /// set dependency properties through SetValue directly and skip these CLR wrappers. A check
        /// or side effect added to a setter would therefore not run for values set in markup or by
        /// binding. Such logic belongs in a PropertyChangedCallback given to the registered
        /// PropertyMetadata instead.
        /// </summary>
        public Thickness ControlBorderThickness { get { return (Thickness)GetValue(ControlBorderThicknessProperty); } set { SetValue(ControlBorderThicknessProperty, value); } }
        public Brush ControlBorderBrush { get { return (Brush)GetValue(ControlBorderBrushProperty); } set { SetValue(ControlBorderBrushProperty, value); } }
        public Brush ControlBackground { get { return (Brush)GetValue(ControlBackgroundProperty); } set { SetValue(ControlBackgroundProperty, value); } }
        /// <summary>
        /// Color is a struct, so this property can never be null. An unset shadow reads back as
        /// Colors.Transparent, the registered default, rather than as an absent value.
        /// </summary>
        public Color ControlShadow { get { return (Color)GetValue(ControlShadowProperty); } set { SetValue(ControlShadowProperty, value); } }
        public Thickness ControlPadding { get { return (Thickness)GetValue(ControlPaddingProperty); } set { SetValue(ControlPaddingProperty, value); } }

        // Title
        public ImageSource TitleIconSource { get { return (ImageSource)GetValue(TitleIconSourceProperty); } set { SetValue(TitleIconSourceProperty, value); } }
        /// <summary>
        /// The casts unbox the stored object. They cannot fail for an unset property, because each
        /// registration supplies a default of the declared type. For example, TitleIconHeight reads
        /// back 24.0 as a Double until something sets it.
        /// </summary>
        public Double TitleIconHeight { get { return (Double)GetValue(TitleIconHeightProperty); } set { SetValue(TitleIconHeightProperty, value); } }
        public Double TitleIconWidth { get { return (Double)GetValue(TitleIconWidthProperty); } set { SetValue(TitleIconWidthProperty, value); } }
        public FontFamily TitleTextFontFamily { get { return (FontFamily)GetValue(TitleTextFontFamilyProperty); } set { SetValue(TitleTextFontFamilyProperty, value); } }
        public FontStyle TitleTextFontStyle { get { return (FontStyle)GetValue(TitleTextFontStyleProperty); } set { SetValue(TitleTextFontStyleProperty, value); } }
        public FontWeight TitleTextFontWeight { get { return (FontWeight)GetValue(TitleTextFontWeightProperty); } set { SetValue(TitleTextFontWeightProperty, value); } }
        public Double TitleTextFontSize { get { return (Double)GetValue(TitleTextFontSizeProperty); } set { SetValue(TitleTextFontSizeProperty, value); } }
        public Brush TitleTextForeground { get { return (Brush)GetValue(TitleTextForegroundProperty); } set { SetValue(TitleTextForegroundProperty, value); } }
        /// <summary>
        /// An unset title reads back String.Empty rather than null, because that is its registered
        /// default. A caller can still store null explicitly, since String is a reference type, so
        /// code reading this should not assume a non-null value.
        /// </summary>
        public String TitleText { get { return (String)GetValue(TitleTextProperty); } set { SetValue(TitleTextProperty, value); } }

        // Slogan
        public FontFamily SloganTextFontFamily { get { return (FontFamily)GetValue(SloganTextFontFamilyProperty); } set { SetValue(SloganTextFontFamilyProperty, value); } }
        /// <summary>
        /// The slogan font settings mirror the title's but keep their own defaults: Regular weight
        /// and size 12, against the title's Bold and 16.
        /// </summary>
        public FontStyle SloganTextFontStyle { get { return (FontStyle)GetValue(SloganTextFontStyleProperty); } set { SetValue(SloganTextFontStyleProperty, value); } }
        public FontWeight SloganTextFontWeight { get { return (FontWeight)GetValue(SloganTextFontWeightProperty); } set { SetValue(SloganTextFontWeightProperty, value); } }
        public Double SloganTextFontSize { get { return (Double)GetValue(SloganTextFontSizeProperty); } set { SetValue(SloganTextFontSizeProperty, value); } }
        public Brush SloganTextForeground { get { return (Brush)GetValue(SloganTextForegroundProperty); } set { SetValue(SloganTextForegroundProperty, value); } }
        public String SloganText { get { return (String)GetValue(SloganTextProperty); } set { SetValue(SloganTextProperty, value); } }

        // Info
        public Orientation InformationOrientation { get { return (Orientation)GetValue(InformationOrientationProperty); } set { SetValue(InformationOrientationProperty, value); } }
        /// <summary>
        /// The ImageSource getters here and in the other groups return null until a source is
        /// assigned, because each is registered with a null default.
        /// </summary>
        public ImageSource InformationIconSource { get { return (ImageSource)GetValue(InformationIconSourceProperty); } set { SetValue(InformationIconSourceProperty, value); } }
        public Double InformationIconHeight { get { return (Double)GetValue(InformationIconHeightProperty); } set { SetValue(InformationIconHeightProperty, value); } }
        public Double InformationIconWidth { get { return (Double)GetValue(InformationIconWidthProperty); } set { SetValue(InformationIconWidthProperty, value); } }
        public Brush InformationBackground { get { return (Brush)GetValue(InformationBackgroundProperty); } set { SetValue(InformationBackgroundProperty, value); } }
        public Thickness InformationPadding { get { return (Thickness)GetValue(InformationPaddingProperty); } set { SetValue(InformationPaddingProperty, value); } }
        public FontFamily InformationTextFontFamily { get { return (FontFamily)GetValue(InformationTextFontFamilyProperty); } set { SetValue(InformationTextFontFamilyProperty, value); } }
        public FontStyle InformationTextFontStyle { get { return (FontStyle)GetValue(InformationTextFontStyleProperty); } set { SetValue(InformationTextFontStyleProperty, value); } }
        public FontWeight InformationTextFontWeight { get { return (FontWeight)GetValue(InformationTextFontWeightProperty); } set { SetValue(InformationTextFontWeightProperty, value); } }
        public Double InformationTextFontSize { get { return (Double)GetValue(InformationTextFontSizeProperty); } set { SetValue(InformationTextFontSizeProperty, value); } }
        public Brush InformationTextForeground { get { return (Brush)GetValue(InformationTextForegroundProperty); } set { SetValue(InformationTextForegroundProperty, value); } }
        public String InformationText { get { return (String)GetValue(InformationTextProperty); } set { SetValue(InformationTextProperty, value); } }
        /// <summary>
        /// The two alignment properties default to Top and Left respectively, as registered in the
        /// Info defaults group.
        /// </summary>
        public VerticalAlignment InformationTextVerticalAlignment { get { return (VerticalAlignment)GetValue(InformationTextVerticalAlignmentProperty); } set { SetValue(InformationTextVerticalAlignmentProperty, value); } }
        public HorizontalAlignment InformationTextHorizontalAlignment { get { return (HorizontalAlignment)GetValue(InformationTextHorizontalAlignmentProperty); } set { SetValue(InformationTextHorizontalAlignmentProperty, value); } }
        public ImageSource InformationImageSource { get { return (ImageSource)GetValue(InformationImageSourceProperty); } set { SetValue(InformationImageSourceProperty, value); } }
        /// <summary>
        /// Image height and width default to Double.NaN, which is WPF's automatic size when given
        /// to a FrameworkElement's Height or Width. Test an unset value with Double.IsNaN rather
        /// than ==, because NaN never equals itself, not even another NaN.
        /// </summary>
        public Double InformationImageHeight { get { return (Double)GetValue(InformationImageHeightProperty); } set { SetValue(InformationImageHeightProperty, value); } }
        public Double InformationImageWidth { get { return (Double)GetValue(InformationImageWidthProperty); } set { SetValue(InformationImageWidthProperty, value); } }

        // Button
        public Visibility ButtonVisibility { get { return (Visibility)GetValue(ButtonVisibilityProperty); } set { SetValue(ButtonVisibilityProperty, value); } }
        /// <summary>
        /// The button's corner radius, border and padding are separate from the control's own, so
        /// the outer frame and the button can be styled independently.
        /// </summary>
        public CornerRadius ButtonCornerRadius { get { return (CornerRadius)GetValue(ButtonCornerRadiusProperty); } set { SetValue(ButtonCornerRadiusProperty, value); } }
        public Thickness ButtonBorderThickness { get { return (Thickness)GetValue(ButtonBorderThicknessProperty); } set { SetValue(ButtonBorderThicknessProperty, value); } }
        public Brush ButtonBorderBrush { get { return (Brush)GetValue(ButtonBorderBrushProperty); } set { SetValue(ButtonBorderBrushProperty, value); } }
        public Brush ButtonBackground { get { return (Brush)GetValue(ButtonBackgroundProperty); } set { SetValue(ButtonBackgroundProperty, value); } }
        public Thickness ButtonPadding { get { return (Thickness)GetValue(ButtonPaddingProperty); } set { SetValue(ButtonPaddingProperty, value); } }
        /// <summary>
        /// With the defaults, a new control reports ButtonIsCancel false and ButtonIsEnabled true.
        /// </summary>
        public Boolean ButtonIsCancel { get { return (Boolean)GetValue(ButtonIsCancelProperty); } set { SetValue(ButtonIsCancelProperty, value); } }
        public Boolean ButtonIsEnabled { get { return (Boolean)GetValue(ButtonIsEnabledProperty); } set { SetValue(ButtonIsEnabledProperty, value); } }
        /// <summary>
        /// The icon and text Dock values are independent properties, and both default to
        /// Dock.Right.
        /// </summary>
        public Dock ButtonIconDock { get { return (Dock)GetValue(ButtonIconDockProperty); } set { SetValue(ButtonIconDockProperty, value); } }
        public ImageSource ButtonIconSource { get { return (ImageSource)GetValue(ButtonIconSourceProperty); } set { SetValue(ButtonIconSourceProperty, value); } }
        public Double ButtonIconHeight { get { return (Double)GetValue(ButtonIconHeightProperty); } set { SetValue(ButtonIconHeightProperty, value); } }
        public Double ButtonIconWidth { get { return (Double)GetValue(ButtonIconWidthProperty); } set { SetValue(ButtonIconWidthProperty, value); } }
        public Dock ButtonTextDock { get { return (Dock)GetValue(ButtonTextDockProperty); } set { SetValue(ButtonTextDockProperty, value); } }
        public FontFamily ButtonTextFontFamily { get { return (FontFamily)GetValue(ButtonTextFontFamilyProperty); } set { SetValue(ButtonTextFontFamilyProperty, value); } }
        public FontStyle ButtonTextFontStyle { get { return (FontStyle)GetValue(ButtonTextFontStyleProperty); } set { SetValue(ButtonTextFontStyleProperty, value); } }
        public FontWeight ButtonTextFontWeight { get { return (FontWeight)GetValue(ButtonTextFontWeightProperty); } set { SetValue(ButtonTextFontWeightProperty, value); } }
        public Double ButtonTextFontSize { get { return (Double)GetValue(ButtonTextFontSizeProperty); } set { SetValue(ButtonTextFontSizeProperty, value); } }
        public Brush ButtonTextForeground { get { return (Brush)GetValue(ButtonTextForegroundProperty); } set { SetValue(ButtonTextForegroundProperty, value); } }
        public String ButtonText { get { return (String)GetValue(ButtonTextProperty); } set { SetValue(ButtonTextProperty, value); } }

        /// <summary>
        /// ButtonClick is the CLR wrapper over the routed event ButtonClickEvent. Add and remove go
        /// through AddHandler and RemoveHandler on this element. Handlers subscribed in code and
        /// handlers attached in XAML as ButtonClick="..." therefore share one handler store, and
        /// all of them fire when the event is raised.
        /// </summary>
        public event RoutedEventHandler ButtonClick { add { AddHandler(ButtonClickEvent, value); } remove { RemoveHandler(ButtonClickEvent, value); } }

        #endregion Dependency properties

        #region Default values

        // Control
        public static readonly DependencyProperty ControlCornerRadiusProperty = DependencyProperty.Register("ControlCornerRadius", typeof(CornerRadius), typeof(ProjectControl), new PropertyMetadata(new CornerRadius(8)));
        /// <summary>
        /// Each registration ties together a name, a value type, the owner type and a default. The
        /// name string must match the wrapper property's name, because XAML and bindings find the
        /// property by that name. Registering the same name twice for ProjectControl throws during
        /// static initialization, which makes the type unusable.
        /// </summary>
        public static readonly DependencyProperty ControlBorderThicknessProperty = DependencyProperty.Register("ControlBorderThickness", typeof(Thickness), typeof(ProjectControl), new PropertyMetadata(new Thickness(0)));
        /// <summary>
        /// Brush defaults are null, so ControlBorderBrush and ControlBackground read back null
        /// until set.
        /// </summary>
        public static readonly DependencyProperty ControlBorderBrushProperty = DependencyProperty.Register("ControlBorderBrush", typeof(Brush), typeof(ProjectControl), new PropertyMetadata(null));
        public static readonly DependencyProperty ControlBackgroundProperty = DependencyProperty.Register("ControlBackground", typeof(Brush), typeof(ProjectControl), new PropertyMetadata(null));
        /// <summary>
        /// Colors.Transparent stands in for "unset" here because a Color value cannot be null.
        /// </summary>
        public static readonly DependencyProperty ControlShadowProperty = DependencyProperty.Register("ControlShadow", typeof(Color), typeof(ProjectControl), new PropertyMetadata(Colors.Transparent));
        /// <summary>
        /// Thickness(16) is uniform, giving 16 on the left, top, right and bottom alike.
        /// Thickness(8) and Thickness(1) below work the same way, and CornerRadius(8) likewise
        /// rounds all four corners by 8.
        /// </summary>
        public static readonly DependencyProperty ControlPaddingProperty = DependencyProperty.Register("ControlPadding", typeof(Thickness), typeof(ProjectControl), new PropertyMetadata(new Thickness(16)));

        // Title
        public static readonly DependencyProperty TitleIconSourceProperty = DependencyProperty.Register("TitleIconSource", typeof(ImageSource), typeof(ProjectControl), new PropertyMetadata(null));
        /// <summary>
        /// The 24.0 literal must stay a double. Writing 24 would pass a boxed Int32, and Register
        /// rejects a default whose runtime type does not match typeof(Double), throwing as soon as
        /// the type is first initialized.
        /// </summary>
        public static readonly DependencyProperty TitleIconHeightProperty = DependencyProperty.Register("TitleIconHeight", typeof(Double), typeof(ProjectControl), new PropertyMetadata(24.0));
        public static readonly DependencyProperty TitleIconWidthProperty = DependencyProperty.Register("TitleIconWidth", typeof(Double), typeof(ProjectControl), new PropertyMetadata(24.0));
        /// <summary>
        /// One FontFamily object is created when the type initializes, and it is returned as the
        /// default by every ProjectControl that does not set its own. Metadata defaults are shared
        /// by every instance, not created per instance.
        /// </summary>
        public static readonly DependencyProperty TitleTextFontFamilyProperty = DependencyProperty.Register("TitleTextFontFamily", typeof(FontFamily), typeof(ProjectControl), new PropertyMetadata(new FontFamily("Segoe UI")));
        public static readonly DependencyProperty TitleTextFontStyleProperty = DependencyProperty.Register("TitleTextFontStyle", typeof(FontStyle), typeof(ProjectControl), new PropertyMetadata(FontStyles.Normal));
        public static readonly DependencyProperty TitleTextFontWeightProperty = DependencyProperty.Register("TitleTextFontWeight", typeof(FontWeight), typeof(ProjectControl), new PropertyMetadata(FontWeights.Bold));
        /// <summary>
        /// With these defaults the title is 16 and Bold, while the slogan group below uses 12 and
        /// Regular.
        /// </summary>
        public static readonly DependencyProperty TitleTextFontSizeProperty = DependencyProperty.Register("TitleTextFontSize", typeof(Double), typeof(ProjectControl), new PropertyMetadata(16.0));
        public static readonly DependencyProperty TitleTextForegroundProperty = DependencyProperty.Register("TitleTextForeground", typeof(Brush), typeof(ProjectControl), new PropertyMetadata(null));
        /// <summary>
        /// String.Empty as the default keeps an unset TitleText from reading back null.
        /// </summary>
        public static readonly DependencyProperty TitleTextProperty = DependencyProperty.Register("TitleText", typeof(String), typeof(ProjectControl), new PropertyMetadata(String.Empty));


        // Slogan
        public static readonly DependencyProperty SloganTextFontFamilyProperty = DependencyProperty.Register("SloganTextFontFamily", typeof(FontFamily), typeof(ProjectControl), new PropertyMetadata(new FontFamily("Segoe UI")));
        public static readonly DependencyProperty SloganTextFontStyleProperty = DependencyProperty.Register("SloganTextFontStyle", typeof(FontStyle), typeof(ProjectControl), new PropertyMetadata(FontStyles.Normal));
        public static readonly DependencyProperty SloganTextFontWeightProperty = DependencyProperty.Register("SloganTextFontWeight", typeof(FontWeight), typeof(ProjectControl), new PropertyMetadata(FontWeights.Regular));
        /// <summary>
        /// 12.0 must be a Double literal for the same reason as the title sizes; an integer literal
        /// would fail registration.
        /// </summary>
        public static readonly DependencyProperty SloganTextFontSizeProperty = DependencyProperty.Register("SloganTextFontSize", typeof(Double), typeof(ProjectControl), new PropertyMetadata(12.0));
        public static readonly DependencyProperty SloganTextForegroundProperty = DependencyProperty.Register("SloganTextForeground", typeof(Brush), typeof(ProjectControl), new PropertyMetadata(null));
        public static readonly DependencyProperty SloganTextProperty = DependencyProperty.Register("SloganText", typeof(String), typeof(ProjectControl), new PropertyMetadata(String.Empty));

        // Info
        public static readonly DependencyProperty InformationOrientationProperty = DependencyProperty.Register("InformationOrientation", typeof(Orientation), typeof(ProjectControl), new PropertyMetadata(Orientation.Horizontal));
        /// <summary>
        /// The information icon defaults to 16 by 16, smaller than the 24 by 24 title icon.
        /// </summary>
        public static readonly DependencyProperty InformationIconSourceProperty = DependencyProperty.Register("InformationIconSource", typeof(ImageSource), typeof(ProjectControl), new PropertyMetadata(null));
        public static readonly DependencyProperty InformationIconHeightProperty = DependencyProperty.Register("InformationIconHeight", typeof(Double), typeof(ProjectControl), new PropertyMetadata(16.0));
        public static readonly DependencyProperty InformationIconWidthProperty = DependencyProperty.Register("InformationIconWidth", typeof(Double), typeof(ProjectControl), new PropertyMetadata(16.0));
        public static readonly DependencyProperty InformationBackgroundProperty = DependencyProperty.Register("InformationBackground", typeof(Brush), typeof(ProjectControl), new PropertyMetadata(null));
        /// <summary>
        /// The information padding defaults to 8 on every side, half of ControlPadding's 16.
        /// </summary>
        public static readonly DependencyProperty InformationPaddingProperty = DependencyProperty.Register("InformationPadding", typeof(Thickness), typeof(ProjectControl), new PropertyMetadata(new Thickness(8)));
        public static readonly DependencyProperty InformationTextFontFamilyProperty = DependencyProperty.Register("InformationTextFontFamily", typeof(FontFamily), typeof(ProjectControl), new PropertyMetadata(new FontFamily("Segoe UI")));
        public static readonly DependencyProperty InformationTextFontStyleProperty = DependencyProperty.Register("InformationTextFontStyle", typeof(FontStyle), typeof(ProjectControl), new PropertyMetadata(FontStyles.Normal));
        public static readonly DependencyProperty InformationTextFontWeightProperty = DependencyProperty.Register("InformationTextFontWeight", typeof(FontWeight), typeof(ProjectControl), new PropertyMetadata(FontWeights.Regular));
        public static readonly DependencyProperty InformationTextFontSizeProperty = DependencyProperty.Register("InformationTextFontSize", typeof(Double), typeof(ProjectControl), new PropertyMetadata(12.0));
        public static readonly DependencyProperty InformationTextForegroundProperty = DependencyProperty.Register("InformationTextForeground", typeof(Brush), typeof(ProjectControl), new PropertyMetadata(null));
        public static readonly DependencyProperty InformationTextProperty = DependencyProperty.Register("InformationText", typeof(String), typeof(ProjectControl), new PropertyMetadata(String.Empty));
        /// <summary>
        /// VerticalAlignment.Top and HorizontalAlignment.Left are the defaults for the information
        /// text's alignment pair.
        /// </summary>
        public static readonly DependencyProperty InformationTextVerticalAlignmentProperty = DependencyProperty.Register("InformationTextVerticalAlignment", typeof(VerticalAlignment), typeof(ProjectControl), new PropertyMetadata(VerticalAlignment.Top));
        public static readonly DependencyProperty InformationTextHorizontalAlignmentProperty = DependencyProperty.Register("InformationTextHorizontalAlignment", typeof(HorizontalAlignment), typeof(ProjectControl), new PropertyMetadata(HorizontalAlignment.Left));
        public static readonly DependencyProperty InformationImageSourceProperty = DependencyProperty.Register("InformationImageSource", typeof(ImageSource), typeof(ProjectControl), new PropertyMetadata(null));
        /// <summary>
        /// Double.NaN is a valid Double default, so this registration passes Register's type check
        /// even though the value is not a number.
        /// </summary>
        public static readonly DependencyProperty InformationImageHeightProperty = DependencyProperty.Register("InformationImageHeight", typeof(Double), typeof(ProjectControl), new PropertyMetadata(Double.NaN));
        public static readonly DependencyProperty InformationImageWidthProperty = DependencyProperty.Register("InformationImageWidth", typeof(Double), typeof(ProjectControl), new PropertyMetadata(Double.NaN));

        // Button
        public static readonly DependencyProperty ButtonVisibilityProperty = DependencyProperty.Register("ButtonVisibility", typeof(Visibility), typeof(ProjectControl), new PropertyMetadata(Visibility.Visible));
        /// <summary>
        /// Button corners default to 8, the same as ControlCornerRadius. The button border defaults
        /// to 1, while the control's own border defaults to 0.
        /// </summary>
        public static readonly DependencyProperty ButtonCornerRadiusProperty = DependencyProperty.Register("ButtonCornerRadius", typeof(CornerRadius), typeof(ProjectControl), new PropertyMetadata(new CornerRadius(8)));
        public static readonly DependencyProperty ButtonBorderThicknessProperty = DependencyProperty.Register("ButtonBorderThickness", typeof(Thickness), typeof(ProjectControl), new PropertyMetadata(new Thickness(1)));
        public static readonly DependencyProperty ButtonBorderBrushProperty = DependencyProperty.Register("ButtonBorderBrush", typeof(Brush), typeof(ProjectControl), new PropertyMetadata(null));
        public static readonly DependencyProperty ButtonBackgroundProperty = DependencyProperty.Register("ButtonBackground", typeof(Brush), typeof(ProjectControl), new PropertyMetadata(null));
        public static readonly DependencyProperty ButtonPaddingProperty = DependencyProperty.Register("ButtonPadding", typeof(Thickness), typeof(ProjectControl), new PropertyMetadata(new Thickness(8)));
        /// <summary>
        /// Boolean defaults are boxed when registered, so the literal must be a real bool, as false
        /// and true are here.
        /// </summary>
        public static readonly DependencyProperty ButtonIsCancelProperty = DependencyProperty.Register("ButtonIsCancel", typeof(Boolean), typeof(ProjectControl), new PropertyMetadata(false));
        public static readonly DependencyProperty ButtonIsEnabledProperty = DependencyProperty.Register("ButtonIsEnabled", typeof(Boolean), typeof(ProjectControl), new PropertyMetadata(true));
        /// <summary>
        /// The icon and the text both dock Right by default, so changing one Dock without the other
        /// alters only that element's side.
        /// </summary>
        public static readonly DependencyProperty ButtonIconDockProperty = DependencyProperty.Register("ButtonIconDock", typeof(Dock), typeof(ProjectControl), new PropertyMetadata(Dock.Right));
        public static readonly DependencyProperty ButtonIconSourceProperty = DependencyProperty.Register("ButtonIconSource", typeof(ImageSource), typeof(ProjectControl), new PropertyMetadata(null));
        public static readonly DependencyProperty ButtonIconHeightProperty = DependencyProperty.Register("ButtonIconHeight", typeof(Double), typeof(ProjectControl), new PropertyMetadata(16.0));
        public static readonly DependencyProperty ButtonIconWidthProperty = DependencyProperty.Register("ButtonIconWidth", typeof(Double), typeof(ProjectControl), new PropertyMetadata(16.0));
        public static readonly DependencyProperty ButtonTextDockProperty = DependencyProperty.Register("ButtonTextDock", typeof(Dock), typeof(ProjectControl), new PropertyMetadata(Dock.Right));
        public static readonly DependencyProperty ButtonTextFontFamilyProperty = DependencyProperty.Register("ButtonTextFontFamily", typeof(FontFamily), typeof(ProjectControl), new PropertyMetadata(new FontFamily("Segoe UI")));
        public static readonly DependencyProperty ButtonTextFontStyleProperty = DependencyProperty.Register("ButtonTextFontStyle", typeof(FontStyle), typeof(ProjectControl), new PropertyMetadata(FontStyles.Normal));
        public static readonly DependencyProperty ButtonTextFontWeightProperty = DependencyProperty.Register("ButtonTextFontWeight", typeof(FontWeight), typeof(ProjectControl), new PropertyMetadata(FontWeights.Regular));
        /// <summary>
        /// The button text size of 14.0 falls between the slogan's 12 and the title's 16.
        /// </summary>
        public static readonly DependencyProperty ButtonTextFontSizeProperty = DependencyProperty.Register("ButtonTextFontSize", typeof(Double), typeof(ProjectControl), new PropertyMetadata(14.0));
        public static readonly DependencyProperty ButtonTextForegroundProperty = DependencyProperty.Register("ButtonTextForeground", typeof(Brush), typeof(ProjectControl), new PropertyMetadata(null));
        /// <summary>
        /// The button text defaults to String.Empty, like the title, slogan and information text.
        /// </summary>
        public static readonly DependencyProperty ButtonTextProperty = DependencyProperty.Register("ButtonText", typeof(String), typeof(ProjectControl), new PropertyMetadata(String.Empty));

        /// <summary>
        /// The event is registered with RoutingStrategy.Bubble. Once raised on this control, it
        /// travels up through each ancestor in the element tree until a handler sets Handled to
        /// true. typeof(RoutedEventHandler) fixes the handler signature to (object,
        /// RoutedEventArgs).
        /// </summary>
        public static readonly RoutedEvent ButtonClickEvent = EventManager.RegisterRoutedEvent("ButtonClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ProjectControl));

        #endregion Default values
        /// <summary>
        /// The constructor does no work of its own beyond loading the markup. All property values
        /// come from the registered defaults or from what the host sets afterwards.
        /// </summary>
        public ProjectControl()
        {
            // InitializeComponent loads the control's markup and must run before any named child
            // element is used. Code added to the constructor that touches children belongs after
            // this call.
            InitializeComponent();
        }

        /// <summary>
        /// Has the RoutedEventHandler signature, and when invoked it raises ButtonClick on this
        /// control. It leaves e.Handled untouched, so whatever routed event invoked it keeps
        /// routing after this handler returns. An ancestor could therefore receive both that event
        /// and ButtonClick.
        /// </summary>
        void Button_Click(object sender, RoutedEventArgs e)
        {
            // The new args carry only the event identity, so RaiseEvent sets Source and
            // OriginalSource to this ProjectControl. Handlers see the control as the sender, not
            // the element whose click started it, and no data from the incoming args is passed on.
            RaiseEvent(new RoutedEventArgs(ButtonClickEvent));
        }

    }
}

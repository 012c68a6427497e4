/*
 * A WPF user control that holds its look and the text of several labelled parts (title,
 * information, information hint, slogan and hint) as dependency properties, and can check typed
 * text as a dotted-decimal address. All of these values live in the dependency property system, so
 * callers can set them directly, by binding or by style. Apart from RegexMode, which it reads, and
 * SloganText, which it writes, the code here neither reads nor writes them. Its one piece of logic
 * is the TextChanged handler. In IPAdress mode, that handler checks the sending TextBox's text
 * part by part and writes the result into SloganText: an empty string when the text is valid, and
 * a message from the application resources when it is not. Changing RegexMode does not run the
 * check again; the new mode applies from the next text change.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NLog;

namespace windows_podutility.Views.Controls
{
    /// <summary>
    /// ItemTextBoxControl_Regex.xaml 的互動邏輯
    /// </summary>
    public partial class ItemTextBoxControl_Regex : UserControl
    {
        /// <summary>
        /// A single NLog logger is shared by every instance of the control. GetCurrentClassLogger
        /// names it after this class, so its entries can be filtered by that name. Only the
        /// exception path of the validation handler writes to it.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The constructor only loads the XAML part of this partial class.
        /// </summary>
        public ItemTextBoxControl_Regex()
        {
            // InitializeComponent builds the element tree declared in the paired XAML and hooks up
            // the handlers it names. It must stay the first call, before any named element is
            // used.
            InitializeComponent();
        }

        #region ===== [Dependency Property] =====


        //argu
        public bool? IsSucceeded
        {
            // This is a tri-state flag. Because the type is a nullable bool, null can mean "no
            // result", kept apart from true and false. The registered default is null.
            get { return (bool?)GetValue(IsSucceededProperty); }
            set { SetValue(IsSucceededProperty, value); }
        }
        /// <summary>
        /// Every property in this region follows the same pattern. A static DependencyProperty
        /// field is registered once for the type, and its name string must equal the CLR property
        /// name so that XAML and bindings resolve it. A CLR wrapper then only calls GetValue and
        /// SetValue. Bindings and styles set values through the property system without calling the
        /// wrapper, so logic added to a setter would be skipped. A PropertyChangedCallback in the
        /// metadata is where such logic has to go.
        /// </summary>
        public static readonly DependencyProperty IsSucceededProperty = DependencyProperty.Register(
            "IsSucceeded",
            typeof(bool?),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(null));

        //Control
        public CornerRadius ControlCornerRadius
        {
            // Properties prefixed Control and those prefixed Content form two parallel sets with
            // the same kinds of values but different defaults, so the two can be styled
            // independently.
            get { return (CornerRadius)GetValue(ControlCornerRadiusProperty); }
            set { SetValue(ControlCornerRadiusProperty, value); }
        }
        /// <summary>
        /// new CornerRadius(8) gives a radius of 8 to all four corners. A caller can pass four
        /// values to round the corners differently.
        /// </summary>
        public static readonly DependencyProperty ControlCornerRadiusProperty = DependencyProperty.Register(
            "ControlCornerRadius",
            typeof(CornerRadius),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(new CornerRadius(8)));

        /// <summary>
        /// The Control border width starts at zero, while the Content border width starts at 1.
        /// </summary>
        public Thickness ControlBorderThickness
        {
            get { return (Thickness)GetValue(ControlBorderThicknessProperty); }
            set { SetValue(ControlBorderThicknessProperty, value); }
        }
        /// <summary>
        /// Thickness(0) sets all four sides to zero.
        /// </summary>
        public static readonly DependencyProperty ControlBorderThicknessProperty = DependencyProperty.Register(
            "ControlBorderThickness",
            typeof(Thickness),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(new Thickness(0)));

        /// <summary>
        /// Like every Brush property here, this one defaults to null, so no brush is supplied until
        /// a caller or style sets one.
        /// </summary>
        public Brush ControlBorderBrush
        {
            get { return (Brush)GetValue(ControlBorderBrushProperty); }
            set { SetValue(ControlBorderBrushProperty, value); }
        }
        /// <summary>
        /// A null default is allowed because Brush is a reference type. Value types such as
        /// Thickness instead need a concrete default of their exact type.
        /// </summary>
        public static readonly DependencyProperty ControlBorderBrushProperty = DependencyProperty.Register(
            "ControlBorderBrush",
            typeof(Brush),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(null));

        /// <summary>
        /// The background brush for the Control set also defaults to null.
        /// </summary>
        public Brush ControlBackground
        {
            get { return (Brush)GetValue(ControlBackgroundProperty); }
            set { SetValue(ControlBackgroundProperty, value); }
        }
        public static readonly DependencyProperty ControlBackgroundProperty = DependencyProperty.Register(
            "ControlBackground",
            typeof(Brush),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(null));

        /// <summary>
        /// This is a Color, not a Brush, so it holds a single colour value rather than a paint
        /// object.
        /// </summary>
        public Color ControlShadow
        {
            get { return (Color)GetValue(ControlShadowProperty); }
            set { SetValue(ControlShadowProperty, value); }
        }
        /// <summary>
        /// Colors.Transparent has an alpha of 0, so the default shadow colour is invisible until a
        /// caller sets it.
        /// </summary>
        public static readonly DependencyProperty ControlShadowProperty = DependencyProperty.Register(
            "ControlShadow",
            typeof(Color),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(Colors.Transparent));

        /// <summary>
        /// Padding for the Control set starts at 8 on every side.
        /// </summary>
        public Thickness ControlPadding
        {
            get { return (Thickness)GetValue(ControlPaddingProperty); }
            set { SetValue(ControlPaddingProperty, value); }
        }
        /// <summary>
        /// Thickness(8) applies 8 to all four sides. Pass four values for uneven padding, for
        /// example new Thickness(8, 4, 8, 4).
        /// </summary>
        public static readonly DependencyProperty ControlPaddingProperty = DependencyProperty.Register(
          "ControlPadding",
          typeof(Thickness),
          typeof(ItemTextBoxControl_Regex),
          new PropertyMetadata(new Thickness(8)));

        //Content
        public CornerRadius ContentCornerRadius
        {
            // The Content corner radius repeats the Control default of 8 on every corner.
            get { return (CornerRadius)GetValue(ContentCornerRadiusProperty); }
            set { SetValue(ContentCornerRadiusProperty, value); }
        }
        public static readonly DependencyProperty ContentCornerRadiusProperty = DependencyProperty.Register(
            "ContentCornerRadius",
            typeof(CornerRadius),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(new CornerRadius(8)));

        public Thickness ContentBorderThickness
        {
            get { return (Thickness)GetValue(ContentBorderThicknessProperty); }
            set { SetValue(ContentBorderThicknessProperty, value); }
        }
        /// <summary>
        /// The Content border defaults to a thickness of 1 on every side. Out of the box, this is
        /// the only nonzero border width in the control.
        /// </summary>
        public static readonly DependencyProperty ContentBorderThicknessProperty = DependencyProperty.Register(
            "ContentBorderThickness",
            typeof(Thickness),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(new Thickness(1)));

        public Brush ContentBorderBrush
        {
            get { return (Brush)GetValue(ContentBorderBrushProperty); }
            set { SetValue(ContentBorderBrushProperty, value); }
        }
        /// <summary>
        /// The Content border brush starts as null, so a brush must be supplied for the default
        /// border width of 1 to have a colour.
        /// </summary>
        public static readonly DependencyProperty ContentBorderBrushProperty = DependencyProperty.Register(
            "ContentBorderBrush",
            typeof(Brush),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(null));

        public Brush ContentBackground
        {
            get { return (Brush)GetValue(ContentBackgroundProperty); }
            set { SetValue(ContentBackgroundProperty, value); }
        }
        public static readonly DependencyProperty ContentBackgroundProperty = DependencyProperty.Register(
            "ContentBackground",
            typeof(Brush),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(null));


        /// <summary>
        /// Alignment properties in this control default to Center vertically and Left horizontally.
        /// </summary>
        public VerticalAlignment ContentVerticalAlignment
        {
            get { return (VerticalAlignment)GetValue(ContentVerticalAlignmentProperty); }
            set { SetValue(ContentVerticalAlignmentProperty, value); }
        }
        /// <summary>
        /// VerticalAlignment.Center is boxed once at registration and shared as the default by
        /// every instance.
        /// </summary>
        public static readonly DependencyProperty ContentVerticalAlignmentProperty = DependencyProperty.Register(
            "ContentVerticalAlignment",
            typeof(VerticalAlignment),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(VerticalAlignment.Center));

        public HorizontalAlignment ContentHorizontalAlignment
        {
            get { return (HorizontalAlignment)GetValue(ContentHorizontalAlignmentProperty); }
            set { SetValue(ContentHorizontalAlignmentProperty, value); }
        }
        public static readonly DependencyProperty ContentHorizontalAlignmentProperty = DependencyProperty.Register(
            "ContentHorizontalAlignment",
            typeof(HorizontalAlignment),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(HorizontalAlignment.Left));


        /// <summary>
        /// Each text part (title, information, information hint, slogan, hint) has the same run of
        /// font family, style, weight, size and foreground, and most also have text and alignment.
        /// </summary>
        public FontFamily TitleTextFontFamily
        {
            get { return (FontFamily)GetValue(TitleTextFontFamilyProperty); }
            set { SetValue(TitleTextFontFamilyProperty, value); }
        }
        /// <summary>
        /// A single FontFamily("Segoe UI") object is created at registration and shared as the
        /// default by every instance. Setting the property on one control replaces it for that
        /// control only.
        /// </summary>
        public static readonly DependencyProperty TitleTextFontFamilyProperty = DependencyProperty.Register(
            "TitleTextFontFamily",
            typeof(FontFamily),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(new FontFamily("Segoe UI")));

        public FontStyle TitleTextFontStyle
        {
            get { return (FontStyle)GetValue(TitleTextFontStyleProperty); }
            set { SetValue(TitleTextFontStyleProperty, value); }
        }
        public static readonly DependencyProperty TitleTextFontStyleProperty = DependencyProperty.Register(
            "TitleTextFontStyle",
            typeof(FontStyle),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(FontStyles.Normal));

        public FontWeight TitleTextFontWeight
        {
            get { return (FontWeight)GetValue(TitleTextFontWeightProperty); }
            set { SetValue(TitleTextFontWeightProperty, value); }
        }
        public static readonly DependencyProperty TitleTextFontWeightProperty = DependencyProperty.Register(
            "TitleTextFontWeight",
            typeof(FontWeight),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(FontWeights.Regular));

        /// <summary>
        /// The default sizes are 12 for title, slogan and hint, and 14 for information and
        /// information hint.
        /// </summary>
        public double TitleTextFontSize
        {
            get { return (double)GetValue(TitleTextFontSizeProperty); }
            set { SetValue(TitleTextFontSizeProperty, value); }
        }
        /// <summary>
        /// The d suffix makes the default a double. The default's type must match the registered
        /// type exactly, and a bare 12 would box as Int32, which makes Register throw an
        /// ArgumentException.
        /// </summary>
        public static readonly DependencyProperty TitleTextFontSizeProperty = DependencyProperty.Register(
            "TitleTextFontSize",
            typeof(double),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(12d));

        public Brush TitleTextForeground
        {
            get { return (Brush)GetValue(TitleTextForegroundProperty); }
            set { SetValue(TitleTextForegroundProperty, value); }
        }
        public static readonly DependencyProperty TitleTextForegroundProperty = DependencyProperty.Register(
            "TitleTextForeground",
            typeof(Brush),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(null));

        /// <summary>
        /// Text properties default to string.Empty rather than null, so consumers receive "" until
        /// a value is set.
        /// </summary>
        public string TitleText
        {
            get { return (string)GetValue(TitleTextProperty); }
            set { SetValue(TitleTextProperty, value); }
        }
        public static readonly DependencyProperty TitleTextProperty = DependencyProperty.Register(
            "TitleText",
            typeof(string),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(string.Empty));

        public VerticalAlignment TitleTextVerticalAlignment
        {
            get { return (VerticalAlignment)GetValue(TitleTextVerticalAlignmentProperty); }
            set { SetValue(TitleTextVerticalAlignmentProperty, value); }
        }
        public static readonly DependencyProperty TitleTextVerticalAlignmentProperty = DependencyProperty.Register(
            "TitleTextVerticalAlignment",
            typeof(VerticalAlignment),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(VerticalAlignment.Center));

        public HorizontalAlignment TitleTextHorizontalAlignment
        {
            get { return (HorizontalAlignment)GetValue(TitleTextHorizontalAlignmentProperty); }
            set { SetValue(TitleTextHorizontalAlignmentProperty, value); }
        }
        public static readonly DependencyProperty TitleTextHorizontalAlignmentProperty = DependencyProperty.Register(
            "TitleTextHorizontalAlignment",
            typeof(HorizontalAlignment),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(HorizontalAlignment.Left));


        /// <summary>
        /// The Information set mirrors the Title set but defaults to size 14, and it has no
        /// alignment properties.
        /// </summary>
        public FontFamily InformationTextFontFamily
        {
            get { return (FontFamily)GetValue(InformationTextFontFamilyProperty); }
            set { SetValue(InformationTextFontFamilyProperty, value); }
        }
        public static readonly DependencyProperty InformationTextFontFamilyProperty = DependencyProperty.Register(
            "InformationTextFontFamily",
            typeof(FontFamily),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(new FontFamily("Segoe UI")));

        public FontStyle InformationTextFontStyle
        {
            get { return (FontStyle)GetValue(InformationTextFontStyleProperty); }
            set { SetValue(InformationTextFontStyleProperty, value); }
        }
        public static readonly DependencyProperty InformationTextFontStyleProperty = DependencyProperty.Register(
            "InformationTextFontStyle",
            typeof(FontStyle),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(FontStyles.Normal));

        public FontWeight InformationTextFontWeight
        {
            get { return (FontWeight)GetValue(InformationTextFontWeightProperty); }
            set { SetValue(InformationTextFontWeightProperty, value); }
        }
        public static readonly DependencyProperty InformationTextFontWeightProperty = DependencyProperty.Register(
            "InformationTextFontWeight",
            typeof(FontWeight),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(FontWeights.Regular));

        public double InformationTextFontSize
        {
            get { return (double)GetValue(InformationTextFontSizeProperty); }
            set { SetValue(InformationTextFontSizeProperty, value); }
        }
        /// <summary>
        /// 14d, not 14, is again required so that the boxed default is a double.
        /// </summary>
        public static readonly DependencyProperty InformationTextFontSizeProperty = DependencyProperty.Register(
            "InformationTextFontSize",
            typeof(double),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(14d));

        public Brush InformationTextForeground
        {
            get { return (Brush)GetValue(InformationTextForegroundProperty); }
            set { SetValue(InformationTextForegroundProperty, value); }
        }
        public static readonly DependencyProperty InformationTextForegroundProperty = DependencyProperty.Register(
            "InformationTextForeground",
            typeof(Brush),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(null));

        /// <summary>
        /// The information text defaults to an empty string.
        /// </summary>
        public string InformationText
        {
            get { return (string)GetValue(InformationTextProperty); }
            set { SetValue(InformationTextProperty, value); }
        }
        public static readonly DependencyProperty InformationTextProperty = DependencyProperty.Register(
            "InformationText",
            typeof(string),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(string.Empty));

        /// <summary>
        /// The InformationHint set has the same members as the Information set and the same
        /// defaults, except for the style.
        /// </summary>
        public FontFamily InformationHintTextFontFamily
        {
            get { return (FontFamily)GetValue(InformationHintTextFontFamilyProperty); }
            set { SetValue(InformationHintTextFontFamilyProperty, value); }
        }
        public static readonly DependencyProperty InformationHintTextFontFamilyProperty = DependencyProperty.Register(
            "InformationHintTextFontFamily",
            typeof(FontFamily),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(new FontFamily("Segoe UI")));

        public FontStyle InformationHintTextFontStyle
        {
            get { return (FontStyle)GetValue(InformationHintTextFontStyleProperty); }
            set { SetValue(InformationHintTextFontStyleProperty, value); }
        }
        /// <summary>
        /// This is the only font style in the control that defaults to Italic; every other part
        /// defaults to Normal.
        /// </summary>
        public static readonly DependencyProperty InformationHintTextFontStyleProperty = DependencyProperty.Register(
            "InformationHintTextFontStyle",
            typeof(FontStyle),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(FontStyles.Italic));

        public FontWeight InformationHintTextFontWeight
        {
            get { return (FontWeight)GetValue(InformationHintTextFontWeightProperty); }
            set { SetValue(InformationHintTextFontWeightProperty, value); }
        }
        public static readonly DependencyProperty InformationHintTextFontWeightProperty = DependencyProperty.Register(
            "InformationHintTextFontWeight",
            typeof(FontWeight),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(FontWeights.Regular));

        public double InformationHintTextFontSize
        {
            get { return (double)GetValue(InformationHintTextFontSizeProperty); }
            set { SetValue(InformationHintTextFontSizeProperty, value); }
        }
        public static readonly DependencyProperty InformationHintTextFontSizeProperty = DependencyProperty.Register(
            "InformationHintTextFontSize",
            typeof(double),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(14d));

        public Brush InformationHintTextForeground
        {
            get { return (Brush)GetValue(InformationHintTextForegroundProperty); }
            set { SetValue(InformationHintTextForegroundProperty, value); }
        }
        public static readonly DependencyProperty InformationHintTextForegroundProperty = DependencyProperty.Register(
            "InformationHintTextForeground",
            typeof(Brush),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(null));

        public string InformationHintText
        {
            get { return (string)GetValue(InformationHintTextProperty); }
            set { SetValue(InformationHintTextProperty, value); }
        }
        public static readonly DependencyProperty InformationHintTextProperty = DependencyProperty.Register(
            "InformationHintText",
            typeof(string),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(string.Empty));


        /// <summary>
        /// The Slogan set has the full run of font, text and alignment properties. Its text is the
        /// only one the validation handler writes to.
        /// </summary>
        public FontFamily SloganTextFontFamily
        {
            get { return (FontFamily)GetValue(SloganTextFontFamilyProperty); }
            set { SetValue(SloganTextFontFamilyProperty, value); }
        }
        public static readonly DependencyProperty SloganTextFontFamilyProperty = DependencyProperty.Register(
            "SloganTextFontFamily",
            typeof(FontFamily),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(new FontFamily("Segoe UI")));

        public FontStyle SloganTextFontStyle
        {
            get { return (FontStyle)GetValue(SloganTextFontStyleProperty); }
            set { SetValue(SloganTextFontStyleProperty, value); }
        }
        public static readonly DependencyProperty SloganTextFontStyleProperty = DependencyProperty.Register(
            "SloganTextFontStyle",
            typeof(FontStyle),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(FontStyles.Normal));

        public FontWeight SloganTextFontWeight
        {
            get { return (FontWeight)GetValue(SloganTextFontWeightProperty); }
            set { SetValue(SloganTextFontWeightProperty, value); }
        }
        public static readonly DependencyProperty SloganTextFontWeightProperty = DependencyProperty.Register(
            "SloganTextFontWeight",
            typeof(FontWeight),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(FontWeights.Regular));

        public double SloganTextFontSize
        {
            get { return (double)GetValue(SloganTextFontSizeProperty); }
            set { SetValue(SloganTextFontSizeProperty, value); }
        }
        public static readonly DependencyProperty SloganTextFontSizeProperty = DependencyProperty.Register(
            "SloganTextFontSize",
            typeof(double),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(12d));

        public Brush SloganTextForeground
        {
            get { return (Brush)GetValue(SloganTextForegroundProperty); }
            set { SetValue(SloganTextForegroundProperty, value); }
        }
        public static readonly DependencyProperty SloganTextForegroundProperty = DependencyProperty.Register(
            "SloganTextForeground",
            typeof(Brush),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(null));

        /// <summary>
        /// The handler overwrites SloganText on every text change in IPAdress mode. A value set by
        /// a caller or a binding is replaced then, and it persists only while RegexMode is Default.
        /// </summary>
        public string SloganText
        {
            get { return (string)GetValue(SloganTextProperty); }
            set { SetValue(SloganTextProperty, value); }
        }
        public static readonly DependencyProperty SloganTextProperty = DependencyProperty.Register(
            "SloganText",
            typeof(string),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(string.Empty));

        public VerticalAlignment SloganTextVerticalAlignment
        {
            get { return (VerticalAlignment)GetValue(SloganTextVerticalAlignmentProperty); }
            set { SetValue(SloganTextVerticalAlignmentProperty, value); }
        }
        public static readonly DependencyProperty SloganTextVerticalAlignmentProperty = DependencyProperty.Register(
            "SloganTextVerticalAlignment",
            typeof(VerticalAlignment),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(VerticalAlignment.Center));

        public HorizontalAlignment SloganTextHorizontalAlignment
        {
            get { return (HorizontalAlignment)GetValue(SloganTextHorizontalAlignmentProperty); }
            set { SetValue(SloganTextHorizontalAlignmentProperty, value); }
        }
        public static readonly DependencyProperty SloganTextHorizontalAlignmentProperty = DependencyProperty.Register(
            "SloganTextHorizontalAlignment",
            typeof(HorizontalAlignment),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(HorizontalAlignment.Left));


        /// <summary>
        /// The Hint set repeats the Title defaults: Segoe UI, Normal, Regular, size 12, centred
        /// vertically and left-aligned.
        /// </summary>
        public FontFamily HintTextFontFamily
        {
            get { return (FontFamily)GetValue(HintTextFontFamilyProperty); }
            set { SetValue(HintTextFontFamilyProperty, value); }
        }
        public static readonly DependencyProperty HintTextFontFamilyProperty = DependencyProperty.Register(
            "HintTextFontFamily",
            typeof(FontFamily),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(new FontFamily("Segoe UI")));

        public FontStyle HintTextFontStyle
        {
            get { return (FontStyle)GetValue(HintTextFontStyleProperty); }
            set { SetValue(HintTextFontStyleProperty, value); }
        }
        public static readonly DependencyProperty HintTextFontStyleProperty = DependencyProperty.Register(
            "HintTextFontStyle",
            typeof(FontStyle),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(FontStyles.Normal));

        public FontWeight HintTextFontWeight
        {
            get { return (FontWeight)GetValue(HintTextFontWeightProperty); }
            set { SetValue(HintTextFontWeightProperty, value); }
        }
        public static readonly DependencyProperty HintTextFontWeightProperty = DependencyProperty.Register(
            "HintTextFontWeight",
            typeof(FontWeight),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(FontWeights.Regular));

        public double HintTextFontSize
        {
            get { return (double)GetValue(HintTextFontSizeProperty); }
            set { SetValue(HintTextFontSizeProperty, value); }
        }
        public static readonly DependencyProperty HintTextFontSizeProperty = DependencyProperty.Register(
            "HintTextFontSize",
            typeof(double),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(12d));

        public Brush HintTextForeground
        {
            get { return (Brush)GetValue(HintTextForegroundProperty); }
            set { SetValue(HintTextForegroundProperty, value); }
        }
        public static readonly DependencyProperty HintTextForegroundProperty = DependencyProperty.Register(
            "HintTextForeground",
            typeof(Brush),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(null));

        /// <summary>
        /// The hint text defaults to an empty string.
        /// </summary>
        public string HintText
        {
            get { return (string)GetValue(HintTextProperty); }
            set { SetValue(HintTextProperty, value); }
        }
        public static readonly DependencyProperty HintTextProperty = DependencyProperty.Register(
            "HintText",
            typeof(string),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(string.Empty));

        public VerticalAlignment HintTextVerticalAlignment
        {
            get { return (VerticalAlignment)GetValue(HintTextVerticalAlignmentProperty); }
            set { SetValue(HintTextVerticalAlignmentProperty, value); }
        }
        public static readonly DependencyProperty HintTextVerticalAlignmentProperty = DependencyProperty.Register(
            "HintTextVerticalAlignment",
            typeof(VerticalAlignment),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(VerticalAlignment.Center));

        public HorizontalAlignment HintTextHorizontalAlignment
        {
            get { return (HorizontalAlignment)GetValue(HintTextHorizontalAlignmentProperty); }
            set { SetValue(HintTextHorizontalAlignmentProperty, value); }
        }
        public static readonly DependencyProperty HintTextHorizontalAlignmentProperty = DependencyProperty.Register(
            "HintTextHorizontalAlignment",
            typeof(HorizontalAlignment),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(HorizontalAlignment.Left));


        /// <summary>
        /// RegexMode chooses which check TextBox_TextChanged runs. It is read only when the text
        /// changes.
        /// </summary>
        public RegexModeEnum RegexMode
        {
            get { return (RegexModeEnum)GetValue(RegexModeProperty); }
            set { SetValue(RegexModeProperty, value); }
        }
        /// <summary>
        /// The metadata has no change callback, so switching modes has no effect until the next
        /// TextChanged. It defaults to Default, where no check runs.
        /// </summary>
        public static readonly DependencyProperty RegexModeProperty = DependencyProperty.Register(
            "RegexMode",
            typeof(RegexModeEnum),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(RegexModeEnum.Default));

        /// <summary>
        /// The caret index is a plain int that starts at 0.
        /// </summary>
        public int InformationTextCaretIndex
        {
            get { return (int)GetValue(InformationTextCaretIndexProperty); }
            set { SetValue(InformationTextCaretIndexProperty, value); }
        }
        /// <summary>
        /// The metadata has no validation or coercion callback, so the property system accepts any
        /// int, including negative values and values past the end of the text.
        /// </summary>
        public static readonly DependencyProperty InformationTextCaretIndexProperty = DependencyProperty.Register(
            "InformationTextCaretIndex",
            typeof(int),
            typeof(ItemTextBoxControl_Regex),
            new PropertyMetadata(0));
        #endregion
        #region ===== [Public] =====

        /// <summary>
        /// The handler chooses its check from these values.
        /// </summary>
        public enum RegexModeEnum
        {
            /// <summary>
            /// With Default, the handler runs no check and leaves SloganText as it is.
            /// </summary>
            Default,
            /// <summary>
            /// With IPAdress, the handler runs the dotted-decimal check and publishes its result
            /// through SloganText.
            /// </summary>
            IPAdress
        };
        #endregion
        #region ===== [Private Events] =====

        /// <summary>
        /// The handler turns the current text into a single valid or invalid flag, blnCheck, using
        /// the check chosen by RegexMode. It then reports the flag only through SloganText; the
        /// flag itself is not stored.
        /// </summary>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The direct cast means this handler only works on a TextBox's TextChanged event. Any
            // other kind of sender throws InvalidCastException before the check starts.
            string tempText = ((TextBox)sender).Text;

            // The flag starts as valid, so it stays true in Default mode and for empty text unless
            // a check fails.
            bool blnCheck = true;

            // Only RegexMode chooses the check. The handler reads no other dependency property.
            switch (RegexMode)
            {
                case RegexModeEnum.IPAdress:
                    // Any exception raised inside the regex checks makes the input count as
                    // invalid, instead of escaping the event handler. For example, Regex.IsMatch
                    // throws ArgumentNullException when its input is null.
                    try
                    {
                        // Empty text counts as valid, so clearing the box clears the message.
                        // Other text must contain only digits and dots and split into at most four
                        // parts. For example, "1.2.3.4.5" splits into 5 parts and "10.a" fails the
                        // character check; both end in the else branch.
                        if (tempText == string.Empty)
                        {
                            // Setting the flag to true here keeps the empty case explicit, even
                            // though the flag already starts true.
                            blnCheck = true;
                        }
                        else if (Regex.IsMatch(tempText, @"^[0-9.]+$") && tempText.Split('.').Length <= 4)
                        {
                            foreach (string i in tempText.Split('.'))
                            {
                                //數字格式不正確
                                blnCheck = Regex.IsMatch(i, @"^(?:[1-9][0-9]?|0|1\d{2}|2[0-4][0-9]|25[0-5])?$");
                                // The first part that fails decides the result. Later parts are
                                // not checked, and the flag stays false.
                                if (!blnCheck)
                                    break;
                            }
                        }
                        else
                        {
                            // Text that has characters other than digits and dots, or more than
                            // four parts, fails without any per-part check.
                            blnCheck = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception counts as invalid input, so the failure message is shown
                        // instead of clearing it.
                        blnCheck = false;
                        // Only the exception message is logged, not its stack trace or type.
                        logger.Error($"TextBox_TextChanged Exception : {ex.Message}");
                    }

                    // The result is published through SloganText: an empty string when valid,
                    // otherwise the application resource stored under this key. The (string) cast
                    // requires that resource to be a string. This line sits outside the try block,
                    // so any exception it raises is not caught here.
                    SloganText = blnCheck ? "" : (string)Application.Current.Resources["StationIPItemTextBoxControlSloganText_IPFormatFail"];
                    // The break ends the IPAdress case, as C# requires for each non-empty switch
                    // section.
                    break;

                // In Default mode no check runs. SloganText keeps whatever it held, including a
                // message left from an earlier check in IPAdress mode.
                default:
                    break;
            }
        }

        #endregion
    }
}

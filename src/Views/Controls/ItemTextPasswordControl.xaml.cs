/*
 * A WPF user control for one secret text entry. The value lives in the PasswordBox
 * PwdHiddenTextControl while masked and in the InformationText dependency property while revealed.
 * Most of the class registers styling dependency properties for the outer control, the inner
 * content area and five text parts, each with a plain GetValue/SetValue wrapper. The behaviour
 * sits in IsPasswordVisible, the InformationText getter and two handlers. While masked, the
 * PasswordChanged handler copies every edit into InformationText; the visibility click handler
 * copies the value across first and only then flips the flag. IsPasswordVisible starts false, so
 * the control begins masked.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace windows_podutility.Views.Controls
{
    /// <summary>
    /// Interaction logic for ItemTextPasswordControl.xaml
    /// </summary>
    public partial class ItemTextPasswordControl : UserControl
    {
        #region Custom Behaviors
        /// <summary>
        /// Nullable flag registered without metadata, so it reads null until a caller, style or
        /// binding sets it; no logic in this class reads or writes it.
        /// </summary>
        public static readonly DependencyProperty IsSucceededProperty = DependencyProperty.Register("IsSucceeded", typeof(bool?), typeof(ItemTextPasswordControl));

        /// <summary>
        /// The default of false makes the masked PasswordBox the starting source of the value. The
        /// InformationText getter and both handlers read .Value, so this property must never hold
        /// null: with null, each of them throws InvalidOperationException.
        /// </summary>
        public static readonly DependencyProperty IsPasswordVisibleProperty = DependencyProperty.Register("IsPasswordVisible", typeof(bool?), typeof(ItemTextPasswordControl), new PropertyMetadata(false));

        /// <summary>
        /// Like every wrapper in this class, these accessors only forward to GetValue and SetValue.
        /// WPF bindings, styles and XAML attribute setters work on the dependency property directly
        /// and never run code placed in a wrapper.
        /// </summary>
        public bool? IsSucceeded
        {
            get => (bool?)GetValue(IsSucceededProperty);
            set => SetValue(IsSucceededProperty, value);
        }

        public bool? IsPasswordVisible
        {
            get => (bool?)GetValue(IsPasswordVisibleProperty);
            set => SetValue(IsPasswordVisibleProperty, value);
        }
        #endregion Custom Behaviors

        #region Control
        /// <summary>
        /// The Control group styles the outer chrome; its corner radius defaults to 8 on all four
        /// corners.
        /// </summary>
        public static readonly DependencyProperty ControlCornerRadiusProperty = DependencyProperty.Register("ControlCornerRadius", typeof(CornerRadius), typeof(ItemTextPasswordControl), new PropertyMetadata(new CornerRadius(8)));

        /// <summary>
        /// The outer border defaults to zero thickness, so setting ControlBorderBrush alone draws
        /// nothing until a thickness is also given.
        /// </summary>
        public static readonly DependencyProperty ControlBorderThicknessProperty = DependencyProperty.Register("ControlBorderThickness", typeof(Thickness), typeof(ItemTextPasswordControl), new PropertyMetadata(new Thickness(0)));

        /// <summary>
        /// Brush properties registered without metadata default to null, which WPF renders as no
        /// fill or stroke; this holds for every Brush property in the class.
        /// </summary>
        public static readonly DependencyProperty ControlBorderBrushProperty = DependencyProperty.Register("ControlBorderBrush", typeof(Brush), typeof(ItemTextPasswordControl));

        public static readonly DependencyProperty ControlBackgroundProperty = DependencyProperty.Register("ControlBackground", typeof(Brush), typeof(ItemTextPasswordControl));

        /// <summary>
        /// This is a Color rather than a Brush. It defaults to Transparent, so no shadow colour
        /// shows until one is assigned.
        /// </summary>
        public static readonly DependencyProperty ControlShadowProperty = DependencyProperty.Register("ControlShadow", typeof(Color), typeof(ItemTextPasswordControl), new PropertyMetadata(Colors.Transparent));

        /// <summary>
        /// The default padding is 8 on each side.
        /// </summary>
        public static readonly DependencyProperty ControlPaddingProperty = DependencyProperty.Register("ControlPadding", typeof(Thickness), typeof(ItemTextPasswordControl), new PropertyMetadata(new Thickness(8)));

        public CornerRadius ControlCornerRadius
        {
            get => (CornerRadius)GetValue(ControlCornerRadiusProperty);
            set => SetValue(ControlCornerRadiusProperty, value);
        }

        public Thickness ControlBorderThickness
        {
            get => (Thickness)GetValue(ControlBorderThicknessProperty);
            set => SetValue(ControlBorderThicknessProperty, value);
        }

        public Brush ControlBorderBrush
        {
            get => (Brush)GetValue(ControlBorderBrushProperty);
            set => SetValue(ControlBorderBrushProperty, value);
        }

        public Brush ControlBackground
        {
            get => (Brush)GetValue(ControlBackgroundProperty);
            set => SetValue(ControlBackgroundProperty, value);
        }

        public Color ControlShadow
        {
            get => (Color)GetValue(ControlShadowProperty);
            set => SetValue(ControlShadowProperty, value);
        }

        public Thickness ControlPadding
        {
            get => (Thickness)GetValue(ControlPaddingProperty);
            set => SetValue(ControlPaddingProperty, value);
        }
        #endregion Control

        #region Content
        /// <summary>
        /// The Content group repeats the Control group's settings for the inner area; its corner
        /// radius also defaults to 8.
        /// </summary>
        public static readonly DependencyProperty ContentCornerRadiusProperty = DependencyProperty.Register("ContentCornerRadius", typeof(CornerRadius), typeof(ItemTextPasswordControl), new PropertyMetadata(new CornerRadius(8)));

        /// <summary>
        /// Unlike the outer border's zero default, the inner border defaults to 1 on each side, so
        /// a ContentBorderBrush shows without further setup.
        /// </summary>
        public static readonly DependencyProperty ContentBorderThicknessProperty = DependencyProperty.Register("ContentBorderThickness", typeof(Thickness), typeof(ItemTextPasswordControl), new PropertyMetadata(new Thickness(1)));

        public static readonly DependencyProperty ContentBorderBrushProperty = DependencyProperty.Register("ContentBorderBrush", typeof(Brush), typeof(ItemTextPasswordControl));

        public static readonly DependencyProperty ContentBackgroundProperty = DependencyProperty.Register("ContentBackground", typeof(Brush), typeof(ItemTextPasswordControl));

        /// <summary>
        /// Content defaults to vertically centred and left aligned; the Title, Slogan and Hint
        /// groups use the same pair of defaults.
        /// </summary>
        public static readonly DependencyProperty ContentVerticalAlignmentProperty = DependencyProperty.Register("ContentVerticalAlignment", typeof(VerticalAlignment), typeof(ItemTextPasswordControl), new PropertyMetadata(VerticalAlignment.Center));

        public static readonly DependencyProperty ContentHorizontalAlignmentProperty = DependencyProperty.Register("ContentHorizontalAlignment", typeof(HorizontalAlignment), typeof(ItemTextPasswordControl), new PropertyMetadata(HorizontalAlignment.Left));

        public CornerRadius ContentCornerRadius
        {
            get => (CornerRadius)GetValue(ContentCornerRadiusProperty);
            set => SetValue(ContentCornerRadiusProperty, value);
        }

        public Thickness ContentBorderThickness
        {
            get => (Thickness)GetValue(ContentBorderThicknessProperty);
            set => SetValue(ContentBorderThicknessProperty, value);
        }

        public Brush ContentBorderBrush
        {
            get => (Brush)GetValue(ContentBorderBrushProperty);
            set => SetValue(ContentBorderBrushProperty, value);
        }

        public Brush ContentBackground
        {
            get => (Brush)GetValue(ContentBackgroundProperty);
            set => SetValue(ContentBackgroundProperty, value);
        }

        public VerticalAlignment ContentVerticalAlignment
        {
            get => (VerticalAlignment)GetValue(ContentVerticalAlignmentProperty);
            set => SetValue(ContentVerticalAlignmentProperty, value);
        }

        public HorizontalAlignment ContentHorizontalAlignment
        {
            get => (HorizontalAlignment)GetValue(ContentHorizontalAlignmentProperty);
            set => SetValue(ContentHorizontalAlignmentProperty, value);
        }
        #endregion Content

        #region Title Text
        /// <summary>
        /// The Title group's font family is built from a family name. Each text group repeats this
        /// default and shares the same Normal style and Regular weight, except that the information
        /// hint is italic.
        /// </summary>
        public static readonly DependencyProperty TitleTextFontFamilyProperty = DependencyProperty.Register("TitleTextFontFamily", typeof(FontFamily), typeof(ItemTextPasswordControl), new PropertyMetadata(new FontFamily("Segoe UI")));

        public static readonly DependencyProperty TitleTextFontStyleProperty = DependencyProperty.Register("TitleTextFontStyle", typeof(FontStyle), typeof(ItemTextPasswordControl), new PropertyMetadata(FontStyles.Normal));

        public static readonly DependencyProperty TitleTextFontWeightProperty = DependencyProperty.Register("TitleTextFontWeight", typeof(FontWeight), typeof(ItemTextPasswordControl), new PropertyMetadata(FontWeights.Regular));

        /// <summary>
        /// Font sizes are doubles in WPF device-independent units. The title defaults to 12,
        /// smaller than the information text's 14.
        /// </summary>
        public static readonly DependencyProperty TitleTextFontSizeProperty = DependencyProperty.Register("TitleTextFontSize", typeof(double), typeof(ItemTextPasswordControl), new PropertyMetadata(12.0));

        public static readonly DependencyProperty TitleTextForegroundProperty = DependencyProperty.Register("TitleTextForeground", typeof(Brush), typeof(ItemTextPasswordControl));

        /// <summary>
        /// Text properties default to an empty string rather than null, so anything reading them
        /// without a null check still gets a string.
        /// </summary>
        public static readonly DependencyProperty TitleTextProperty = DependencyProperty.Register("TitleText", typeof(string), typeof(ItemTextPasswordControl), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty TitleTextVerticalAlignmentProperty = DependencyProperty.Register("TitleTextVerticalAlignment", typeof(VerticalAlignment), typeof(ItemTextPasswordControl), new PropertyMetadata(VerticalAlignment.Center));

        public static readonly DependencyProperty TitleTextHorizontalAlignmentProperty = DependencyProperty.Register("TitleTextHorizontalAlignment", typeof(HorizontalAlignment), typeof(ItemTextPasswordControl), new PropertyMetadata(HorizontalAlignment.Left));

        public FontFamily TitleTextFontFamily
        {
            get => (FontFamily)GetValue(TitleTextFontFamilyProperty);
            set => SetValue(TitleTextFontFamilyProperty, value);
        }

        public FontStyle TitleTextFontStyle
        {
            get => (FontStyle)GetValue(TitleTextFontStyleProperty);
            set => SetValue(TitleTextFontStyleProperty, value);
        }

        public FontWeight TitleTextFontWeight
        {
            get => (FontWeight)GetValue(TitleTextFontWeightProperty);
            set => SetValue(TitleTextFontWeightProperty, value);
        }

        public double TitleTextFontSize
        {
            get => (double)GetValue(TitleTextFontSizeProperty);
            set => SetValue(TitleTextFontSizeProperty, value);
        }

        public Brush TitleTextForeground
        {
            get => (Brush)GetValue(TitleTextForegroundProperty);
            set => SetValue(TitleTextForegroundProperty, value);
        }

        public string TitleText
        {
            get => (string)GetValue(TitleTextProperty);
            set => SetValue(TitleTextProperty, value);
        }

        public VerticalAlignment TitleTextVerticalAlignment
        {
            get => (VerticalAlignment)GetValue(TitleTextVerticalAlignmentProperty);
            set => SetValue(TitleTextVerticalAlignmentProperty, value);
        }

        public HorizontalAlignment TitleTextHorizontalAlignment
        {
            get => (HorizontalAlignment)GetValue(TitleTextHorizontalAlignmentProperty);
            set => SetValue(TitleTextHorizontalAlignmentProperty, value);
        }
        #endregion Title Text

        #region Information Text
        /// <summary>
        /// The Information group styles the secret value itself, whether it shows masked in the
        /// PasswordBox or revealed as text.
        /// </summary>
        public static readonly DependencyProperty InformationTextFontFamilyProperty = DependencyProperty.Register("InformationTextFontFamily", typeof(FontFamily), typeof(ItemTextPasswordControl), new PropertyMetadata(new FontFamily("Segoe UI")));

        public static readonly DependencyProperty InformationTextFontStyleProperty = DependencyProperty.Register("InformationTextFontStyle", typeof(FontStyle), typeof(ItemTextPasswordControl), new PropertyMetadata(FontStyles.Normal));

        public static readonly DependencyProperty InformationTextFontWeightProperty = DependencyProperty.Register("InformationTextFontWeight", typeof(FontWeight), typeof(ItemTextPasswordControl), new PropertyMetadata(FontWeights.Regular));

        /// <summary>
        /// The default of 14 makes the value larger than the title and slogan text, which default
        /// to 12.
        /// </summary>
        public static readonly DependencyProperty InformationTextFontSizeProperty = DependencyProperty.Register("InformationTextFontSize", typeof(double), typeof(ItemTextPasswordControl), new PropertyMetadata(14.0));

        public static readonly DependencyProperty InformationTextForegroundProperty = DependencyProperty.Register("InformationTextForeground", typeof(Brush), typeof(ItemTextPasswordControl));

        /// <summary>
        /// Backing store for the revealed value. While masked, the PasswordChanged handler and the
        /// CLR getter overwrite it with the PasswordBox content, so it mirrors the box. While
        /// revealed, nothing here overwrites it, and it is the value the click handler copies back
        /// into the box.
        /// </summary>
        public static readonly DependencyProperty InformationTextProperty = DependencyProperty.Register("InformationText", typeof(string), typeof(ItemTextPasswordControl), new PropertyMetadata(string.Empty));

        public FontFamily InformationTextFontFamily
        {
            get => (FontFamily)GetValue(InformationTextFontFamilyProperty);
            set => SetValue(InformationTextFontFamilyProperty, value);
        }

        public FontStyle InformationTextFontStyle
        {
            get => (FontStyle)GetValue(InformationTextFontStyleProperty);
            set => SetValue(InformationTextFontStyleProperty, value);
        }

        public FontWeight InformationTextFontWeight
        {
            get => (FontWeight)GetValue(InformationTextFontWeightProperty);
            set => SetValue(InformationTextFontWeightProperty, value);
        }

        public double InformationTextFontSize
        {
            get => (double)GetValue(InformationTextFontSizeProperty);
            set => SetValue(InformationTextFontSizeProperty, value);
        }

        public Brush InformationTextForeground
        {
            get => (Brush)GetValue(InformationTextForegroundProperty);
            set => SetValue(InformationTextForegroundProperty, value);
        }

        /// <summary>
        /// The getter has a side effect. While masked, it first copies the PasswordBox content into
        /// the dependency property and then returns it. A read through this wrapper is therefore
        /// current even if a PasswordChanged event was missed. A binding reads the dependency
        /// property directly and skips this refresh.
        /// </summary>
        public string InformationText
        {
            get
            {
                // .Value throws if IsPasswordVisible is null. While revealed the branch is
                // skipped, so the typed text in the property is returned unchanged.
                if (!IsPasswordVisible.Value)
                {
                    SetValue(InformationTextProperty, PwdHiddenTextControl.Password);
                }
                // Read back through GetValue so both states return the same stored value. For
                // example, with the box holding "abc" while masked, this returns "abc".
                return (string)GetValue(InformationTextProperty);
            }
            // The setter writes only the dependency property and never touches the PasswordBox.
            // While masked, a written value is lost on the next read or keystroke. For example,
            // with the box holding "abc", setting "xyz" and then reading returns "abc". While
            // revealed, the written value is what the next click copies into the box.
            set => SetValue(InformationTextProperty, value);
        }
        #endregion Information Text

        #region Information Hint Text
        public static readonly DependencyProperty InformationHintTextFontFamilyProperty = DependencyProperty.Register("InformationHintTextFontFamily", typeof(FontFamily), typeof(ItemTextPasswordControl), new PropertyMetadata(new FontFamily("Segoe UI")));

        /// <summary>
        /// The information hint is the only text whose default style is italic; its size of 14
        /// matches the information text.
        /// </summary>
        public static readonly DependencyProperty InformationHintTextFontStyleProperty = DependencyProperty.Register("InformationHintTextFontStyle", typeof(FontStyle), typeof(ItemTextPasswordControl), new PropertyMetadata(FontStyles.Italic));

        public static readonly DependencyProperty InformationHintTextFontWeightProperty = DependencyProperty.Register("InformationHintTextFontWeight", typeof(FontWeight), typeof(ItemTextPasswordControl), new PropertyMetadata(FontWeights.Regular));

        public static readonly DependencyProperty InformationHintTextFontSizeProperty = DependencyProperty.Register("InformationHintTextFontSize", typeof(double), typeof(ItemTextPasswordControl), new PropertyMetadata(14.0));

        public static readonly DependencyProperty InformationHintTextForegroundProperty = DependencyProperty.Register("InformationHintTextForeground", typeof(Brush), typeof(ItemTextPasswordControl));

        /// <summary>
        /// The hint string defaults to empty. Nothing in this class decides when the hint shows;
        /// that depends only on how the markup binds it.
        /// </summary>
        public static readonly DependencyProperty InformationHintTextProperty = DependencyProperty.Register("InformationHintText", typeof(string), typeof(ItemTextPasswordControl), new PropertyMetadata(string.Empty));

        public FontFamily InformationHintTextFontFamily
        {
            get => (FontFamily)GetValue(InformationHintTextFontFamilyProperty);
            set => SetValue(InformationHintTextFontFamilyProperty, value);
        }

        public FontStyle InformationHintTextFontStyle
        {
            get => (FontStyle)GetValue(InformationHintTextFontStyleProperty);
            set => SetValue(InformationHintTextFontStyleProperty, value);
        }

        public FontWeight InformationHintTextFontWeight
        {
            get => (FontWeight)GetValue(InformationHintTextFontWeightProperty);
            set => SetValue(InformationHintTextFontWeightProperty, value);
        }

        public double InformationHintTextFontSize
        {
            get => (double)GetValue(InformationHintTextFontSizeProperty);
            set => SetValue(InformationHintTextFontSizeProperty, value);
        }

        public Brush InformationHintTextForeground
        {
            get => (Brush)GetValue(InformationHintTextForegroundProperty);
            set => SetValue(InformationHintTextForegroundProperty, value);
        }

        public string InformationHintText
        {
            get => (string)GetValue(InformationHintTextProperty);
            set => SetValue(InformationHintTextProperty, value);
        }
        #endregion Information Hint Text

        #region Slogan Text
        /// <summary>
        /// The Slogan group has the same shape and defaults as the Title group: a font size of 12
        /// and content centred vertically and aligned left.
        /// </summary>
        public static readonly DependencyProperty SloganTextFontFamilyProperty = DependencyProperty.Register("SloganTextFontFamily", typeof(FontFamily), typeof(ItemTextPasswordControl), new PropertyMetadata(new FontFamily("Segoe UI")));

        public static readonly DependencyProperty SloganTextFontStyleProperty = DependencyProperty.Register("SloganTextFontStyle", typeof(FontStyle), typeof(ItemTextPasswordControl), new PropertyMetadata(FontStyles.Normal));

        public static readonly DependencyProperty SloganTextFontWeightProperty = DependencyProperty.Register("SloganTextFontWeight", typeof(FontWeight), typeof(ItemTextPasswordControl), new PropertyMetadata(FontWeights.Regular));

        public static readonly DependencyProperty SloganTextFontSizeProperty = DependencyProperty.Register("SloganTextFontSize", typeof(double), typeof(ItemTextPasswordControl), new PropertyMetadata(12.0));

        public static readonly DependencyProperty SloganTextForegroundProperty = DependencyProperty.Register("SloganTextForeground", typeof(Brush), typeof(ItemTextPasswordControl));

        public static readonly DependencyProperty SloganTextProperty = DependencyProperty.Register("SloganText", typeof(string), typeof(ItemTextPasswordControl), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty SloganTextVerticalAlignmentProperty = DependencyProperty.Register("SloganTextVerticalAlignment", typeof(VerticalAlignment), typeof(ItemTextPasswordControl), new PropertyMetadata(VerticalAlignment.Center));

        public static readonly DependencyProperty SloganTextHorizontalAlignmentProperty = DependencyProperty.Register("SloganTextHorizontalAlignment", typeof(HorizontalAlignment), typeof(ItemTextPasswordControl), new PropertyMetadata(HorizontalAlignment.Left));

        public FontFamily SloganTextFontFamily
        {
            get => (FontFamily)GetValue(SloganTextFontFamilyProperty);
            set => SetValue(SloganTextFontFamilyProperty, value);
        }

        public FontStyle SloganTextFontStyle
        {
            get => (FontStyle)GetValue(SloganTextFontStyleProperty);
            set => SetValue(SloganTextFontStyleProperty, value);
        }

        public FontWeight SloganTextFontWeight
        {
            get => (FontWeight)GetValue(SloganTextFontWeightProperty);
            set => SetValue(SloganTextFontWeightProperty, value);
        }

        public double SloganTextFontSize
        {
            get => (double)GetValue(SloganTextFontSizeProperty);
            set => SetValue(SloganTextFontSizeProperty, value);
        }

        public Brush SloganTextForeground
        {
            get => (Brush)GetValue(SloganTextForegroundProperty);
            set => SetValue(SloganTextForegroundProperty, value);
        }

        public string SloganText
        {
            get => (string)GetValue(SloganTextProperty);
            set => SetValue(SloganTextProperty, value);
        }

        public VerticalAlignment SloganTextVerticalAlignment
        {
            get => (VerticalAlignment)GetValue(SloganTextVerticalAlignmentProperty);
            set => SetValue(SloganTextVerticalAlignmentProperty, value);
        }

        public HorizontalAlignment SloganTextHorizontalAlignment
        {
            get => (HorizontalAlignment)GetValue(SloganTextHorizontalAlignmentProperty);
            set => SetValue(SloganTextHorizontalAlignmentProperty, value);
        }
        #endregion Slogan Text

        #region Hint Text
        /// <summary>
        /// The Hint group is independent of the information hint above. It again follows the Title
        /// group's shape, with a size of 12 and a normal style.
        /// </summary>
        public static readonly DependencyProperty HintTextFontFamilyProperty = DependencyProperty.Register("HintTextFontFamily", typeof(FontFamily), typeof(ItemTextPasswordControl), new PropertyMetadata(new FontFamily("Segoe UI")));

        public static readonly DependencyProperty HintTextFontStyleProperty = DependencyProperty.Register("HintTextFontStyle", typeof(FontStyle), typeof(ItemTextPasswordControl), new PropertyMetadata(FontStyles.Normal));

        public static readonly DependencyProperty HintTextFontWeightProperty = DependencyProperty.Register("HintTextFontWeight", typeof(FontWeight), typeof(ItemTextPasswordControl), new PropertyMetadata(FontWeights.Regular));

        public static readonly DependencyProperty HintTextFontSizeProperty = DependencyProperty.Register("HintTextFontSize", typeof(double), typeof(ItemTextPasswordControl), new PropertyMetadata(12.0));

        public static readonly DependencyProperty HintTextForegroundProperty = DependencyProperty.Register("HintTextForeground", typeof(Brush), typeof(ItemTextPasswordControl));

        public static readonly DependencyProperty HintTextProperty = DependencyProperty.Register("HintText", typeof(string), typeof(ItemTextPasswordControl), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty HintTextVerticalAlignmentProperty = DependencyProperty.Register("HintTextVerticalAlignment", typeof(VerticalAlignment), typeof(ItemTextPasswordControl), new PropertyMetadata(VerticalAlignment.Center));

        public static readonly DependencyProperty HintTextHorizontalAlignmentProperty = DependencyProperty.Register("HintTextHorizontalAlignment", typeof(HorizontalAlignment), typeof(ItemTextPasswordControl), new PropertyMetadata(HorizontalAlignment.Left));

        public FontFamily HintTextFontFamily
        {
            get => (FontFamily)GetValue(HintTextFontFamilyProperty);
            set => SetValue(HintTextFontFamilyProperty, value);
        }

        public FontStyle HintTextFontStyle
        {
            get => (FontStyle)GetValue(HintTextFontStyleProperty);
            set => SetValue(HintTextFontStyleProperty, value);
        }

        public FontWeight HintTextFontWeight
        {
            get => (FontWeight)GetValue(HintTextFontWeightProperty);
            set => SetValue(HintTextFontWeightProperty, value);
        }

        public double HintTextFontSize
        {
            get => (double)GetValue(HintTextFontSizeProperty);
            set => SetValue(HintTextFontSizeProperty, value);
        }

        public Brush HintTextForeground
        {
            get => (Brush)GetValue(HintTextForegroundProperty);
            set => SetValue(HintTextForegroundProperty, value);
        }

        public string HintText
        {
            get => (string)GetValue(HintTextProperty);
            set => SetValue(HintTextProperty, value);
        }

        public VerticalAlignment HintTextVerticalAlignment
        {
            get => (VerticalAlignment)GetValue(HintTextVerticalAlignmentProperty);
            set => SetValue(HintTextVerticalAlignmentProperty, value);
        }

        public HorizontalAlignment HintTextHorizontalAlignment
        {
            get => (HorizontalAlignment)GetValue(HintTextHorizontalAlignmentProperty);
            set => SetValue(HintTextHorizontalAlignmentProperty, value);
        }
        #endregion Hint Text

        #region Layout
        /// <summary>
        /// Registered as int, unlike FrameworkElement.MinWidth, which is a double. Only int values
        /// can be stored, and the default of 0 sets no minimum.
        /// </summary>
        public static readonly DependencyProperty ContentMinWidthProperty = DependencyProperty.Register("ContentMinWidth", typeof(int), typeof(ItemTextPasswordControl), new PropertyMetadata(0));

        public int ContentMinWidth
        {
            get => (int)GetValue(ContentMinWidthProperty);
            set => SetValue(ContentMinWidthProperty, value);
        }
        #endregion Layout

        /// <summary>
        /// InitializeComponent loads the markup and assigns PwdHiddenTextControl. The
        /// InformationText getter and both handlers dereference that field, so they depend on this
        /// call having run.
        /// </summary>
        public ItemTextPasswordControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Switches between masked and revealed. The value is copied first, in the direction of the
        /// coming state, and the flag flips last. The order matters because the InformationText
        /// getter acts on the current flag. Flipping first would make the getter see "masked" while
        /// the box still held the old password, and text typed while revealed would be overwritten
        /// and lost.
        /// </summary>
        private void PasswordVisible_Click(object sender, RoutedEventArgs e)
        {
            // Going from revealed to masked. InformationText is read while the flag is still true,
            // so the getter returns the revealed text as stored instead of refreshing it from the
            // box.
            if (IsPasswordVisible.Value)
            {
                // Any PasswordChanged raised by this assignment finds IsPasswordVisible still
                // true, so the handler ignores it and cannot write the value back. For example,
                // revealed text "abc1" becomes the box's password.
                PwdHiddenTextControl.Password = InformationText;
            }
            else
            {
                // Going from masked to revealed. While masked, the PasswordChanged handler has
                // already kept the property equal to the password. This assignment makes sure the
                // revealed text starts from the box's current content, for example "abc" typed
                // while masked.
                InformationText = PwdHiddenTextControl.Password;
            }
            // Lifted negation on bool?: true becomes false and false becomes true. A null would
            // stay null, but the .Value read above throws before this line could run with null.
            IsPasswordVisible = !IsPasswordVisible;
        }

        /// <summary>
        /// Keeps InformationText mirroring the PasswordBox while masked, one keystroke at a time.
        /// Typing "a", "b", "c" leaves it at "a", then "ab", then "abc".
        /// </summary>
        private void PwdHiddenTextControl_PasswordChanged(object sender, RoutedEventArgs e)
        {
            // While revealed, box changes are ignored. This covers the event raised when the click
            // handler writes the revealed text into the box before flipping the flag. Without this
            // check, that event would copy the box back into the property.
            if (!IsPasswordVisible.Value)
            {
                // SetValue is called directly rather than through the InformationText setter; the
                // effect is the same, because that setter only forwards to SetValue.
                SetValue(InformationTextProperty, PwdHiddenTextControl.Password);
            }
        }
    }
}

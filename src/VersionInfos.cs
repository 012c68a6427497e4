/// <summary>
/// Compile-time constants for the product's descriptive strings and for the version strings of the
/// utility and of the pod, station and UI components. They are grouped into nested structs so
/// callers read them as VersionInfos.Pod.PodVersion and so on. Because they are const, each value
/// is copied into the referencing code at build time.
/// </summary>
internal struct VersionInfos
{
    public const string Company = "Selvedex";
    public const string Copyright = "Copyright ©  2022 Selvedex";
    public const string ProductCode = "";
    public const string ProductConfiguration = "";
    public const string ProductDescription = "Pair station and pod";
    public const string ProductEmail = "inquiry@vendor.example";
    public const string ProductName = "BELVEFEN Pod Utility";
    public const string ProductUrl = "https://www.vendor.example/";

    internal struct Pod
    {
        public const string PodVersion = "1.0.0.191";
        public const string PodAP4Version = "1.0.0.40";
    }

    internal struct PodUtility
    {
        public const string PodUtilityVersion = "1.0.0.33";
    }

    internal struct Station
    {
        public const string StationVersion = "2.2.1.485";
    }

    internal struct Ui
    {
        public const string UiVersion = "2.1.0.0";
    }
}

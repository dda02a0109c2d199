/// <summary>
/// Always returns the native popup. The menu name field is not read here.
/// </summary>
public class RateUsUIFactory
{
    private static string rateUsMenuName = "Rate Us";

    public static IRateUsUI GetUI(RateUsConfig config)
    {
        return new NativeRateUsUI(config);
    }
}

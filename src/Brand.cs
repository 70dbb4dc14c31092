/// <summary>
/// The brand a build is uploaded under; it picks the more-apps page.
/// </summary>
public enum Brand
{
    SolviTia,
    Obrovik
}

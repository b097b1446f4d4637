/// <summary>
/// The hardware-dongle licence check ("UniKeyDongle"/"HaspDongle" modes of the LicenseKey setting).
/// The licence pages create it, but their dongle branches are empty and call nothing on it.
/// </summary>
public class DongleAuthentication
{
}

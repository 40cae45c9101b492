/*
 * Reports every license key as valid; IsLicenseValid always returns true.
 */
namespace DraraRia.ViewModel.License
{
    public class LicenseManager : ILicenseManager
    {
        public bool IsLicenseValid(string licenseKey) => true;
    }
}

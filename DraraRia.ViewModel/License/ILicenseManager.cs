/*
 * Contract that tests a license key string and returns whether it is valid.
 */
namespace DraraRia.ViewModel.License
{
  public interface ILicenseManager
  {
    bool IsLicenseValid(string licenseKey);
  }
}

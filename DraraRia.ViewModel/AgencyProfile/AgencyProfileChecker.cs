/*
 * Checks whether the remote settings store holds a non-empty profile for the configured agency and
 * profile. Both ids come from the app config, the repository returns the profile as a stream, and
 * only the stream's length decides the answer.
 */
using System.Threading.Tasks;
using DraraRia.Common;
using System.IO;
using DraraRia.Repository.Remote;

namespace DraraRia.ViewModel.AgencyProfile
{
  public class AgencyProfileChecker : IAgencyProfileChecker
  {
    private readonly IAppConfigRepository appConfigRepository;
    private readonly IRemoteAgencySettingsRepository remoteAgencySettingsRepository;

    public AgencyProfileChecker(IRemoteAgencySettingsRepository remoteAgencySettingsRepository, IAppConfigRepository appConfigRepository)
    {
      this.remoteAgencySettingsRepository = remoteAgencySettingsRepository;
      this.appConfigRepository = appConfigRepository;
    }

    public async Task<bool> AgencyProfileExistsOnRemoteAsync()
    {
      // The using block disposes the remote stream once its length has been read.
      using (var remoteProfileStream = await GetRemoteProfileStreamAsync())
      {
        // A zero-length stream counts as no profile, so an empty download returns false.
        return remoteProfileStream.Length > 0;
      }
    }

    private async Task<Stream> GetRemoteProfileStreamAsync()
    {
      // Both keys are read on every call, so a config change takes effect on the next check.
      var agencyId = appConfigRepository.GetValue("AgencyId");
      var profileId = appConfigRepository.GetValue("ProfileId");
      return await remoteAgencySettingsRepository.GetAgencyProfileAsync(agencyId, profileId);
    }
  }

  public interface IAgencyProfileChecker
  {
    Task<bool> AgencyProfileExistsOnRemoteAsync();
  }
}

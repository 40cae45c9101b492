/*
 * Refreshes agency settings, label properties and common settings from remote sources before
 * launch. Each updater is wrapped in its own async method, and all three are started together and
 * awaited as one task, so the order in which they finish is not fixed.
 */
using System.Threading.Tasks;
using DraraRia.ViewModel.Updater;

namespace DraraRia.ViewModel.Application
{
  public class PreLaunchUpdater : IPreLaunchUpdater
  {
    private readonly IAgencySettingsUpdater agencySettingsUpdater;
    private readonly ICommonSettingsUpdater commonSettingsUpdater;
    private readonly ILabelPropertiesUpdater labelPropertiesUpdater;

    public PreLaunchUpdater(ILabelPropertiesUpdater labelPropertiesUpdater, IAgencySettingsUpdater agencySettingsUpdater,
      ICommonSettingsUpdater commonSettingsUpdater)
    {
      this.labelPropertiesUpdater = labelPropertiesUpdater;
      this.agencySettingsUpdater = agencySettingsUpdater;
      this.commonSettingsUpdater = commonSettingsUpdater;
    }

    /// <summary>
    /// All three tasks start when their methods are called, before WhenAll; the returned task
    /// completes once every one has finished and, if any failed, throws its first exception.
    /// </summary>
    public async Task UpdateSettingsAsync()
    {
      // Kind of a no-brainer... The updates are independent... so might as well do them asynchronously
      
      await Task.WhenAll(UpdateAgencySettingsFromRemoteAsync(), UpdateLabelPropertiesFromRemoteAsync(), UpdateCommonSettingsFromRemoteAsync());
    }

    /// <summary>
    /// Wraps the agency settings update as its own task for WhenAll.
    /// </summary>
    private async Task UpdateAgencySettingsFromRemoteAsync()
    {
      await agencySettingsUpdater.UpdateAgencySettingsAsync();
    }

    /// <summary>
    /// Wraps the label properties update as its own task for WhenAll.
    /// </summary>
    private async Task UpdateLabelPropertiesFromRemoteAsync()
    {
      await labelPropertiesUpdater.UpdateLabelPropertiesAsync();
    }

    /// <summary>
    /// Wraps the common settings update as its own task for WhenAll.
    /// </summary>
    private async Task UpdateCommonSettingsFromRemoteAsync()
    {
      await commonSettingsUpdater.UpdateCommonSettingsAsync();
    }
  }

  public interface IPreLaunchUpdater
  {
    Task UpdateSettingsAsync();
  }
}

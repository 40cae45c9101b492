/*
 * IocFactory-marked factory with a parameterless Create for additional info view models.
 */
using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel.TargetMaps;

namespace DraraRia.ViewModel.Factory
{
  [IocFactory]
  public interface IAdditionalInfoViewModelFactory
  {
    IAdditionalInfoViewModel Create();
  }

}

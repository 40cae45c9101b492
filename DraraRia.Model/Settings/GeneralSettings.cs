/*
 * Declares a settings class that has no members.
 */
namespace DraraRia.Model.Settings
{
    public class GeneralSettings
    {
    }
}

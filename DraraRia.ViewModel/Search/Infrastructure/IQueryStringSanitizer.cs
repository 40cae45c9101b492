/*
 * Declares a step that takes a raw query string and returns a sanitized string.
 */
namespace DraraRia.ViewModel.Search.Infrastructure
{
    public interface IQueryStringSanitizer
    {
        string Sanitize(string inputQueryString);
    }
}

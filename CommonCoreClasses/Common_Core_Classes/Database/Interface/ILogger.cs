/*
 * Declares a logging contract whose one method records an error message.
 */
namespace Common_Core_Classes.Database.Interface
{
    public interface ILogger
    {
        void ErrorLogger(string errormessage);
    }
}

/*
 * Console entry point that registers the LiveCAD URL handler only when the current Windows user is
 * in the Administrators role, and otherwise prints a refusal. On the registration path, the
 * principal policy is switched to Windows identities before the attribute-guarded registration
 * runs. Any exception is printed, and the window then waits for Enter.
 */
using System;
using System.Security.Permissions;
using System.Security.Principal;

namespace RegisterLiveCadHandler
{
    internal class Program
    {
        private static bool IsAdministrator()
        {
            var identity = WindowsIdentity.GetCurrent();
            var principal = new WindowsPrincipal(identity);
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        private static void Main(string[] args)
        {
            // Under UAC, an administrator running without elevation fails this role check.
            if (IsAdministrator())
            {
                TryRegisterHandler();
            }
            else
            {
                NotifyRegistrationFailed();
            }
        }

        private static void NotifyRegistrationFailed()
        {
            Console.WriteLine(
                @"Registration Failed.  You must be a member of the administrators group to execute this application.");
        }

        [PrincipalPermission(SecurityAction.Demand, Role = @"BUILTIN\Administrators")]
        private static void RegisterProtocolHandler()
        {
            var handlerRegistration = new LiveCadHandlerRegistration();
            handlerRegistration.Register();

            Console.WriteLine(@"LiveCAD URL Handler Registered.  Press any key to continue.");
            Console.ReadKey();
        }

        private static void TryRegisterHandler()
        {
            try
            {
                var domain = AppDomain.CurrentDomain;
                // This must come before the guarded call: without it the thread principal is not a
                // Windows principal, and the Administrators demand throws.
                domain.SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);
                RegisterProtocolHandler();
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.ToString());
                Console.ReadLine();
            }
        }
    }
}

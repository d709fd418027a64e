using System;

namespace MHLab.Patch.Utilities
{
    public static class ArgumentChecker
    {
        /// <summary>
        /// Checks the program was launched with a given paramater and value ie: "-values=value"
        /// </summary>
        /// <param name="parameter"> parameter prefix </param>
        /// <param name="expectedValue">value expected"</param>
        /// <returns>True if the first command line value starting with the parameter carries exactly the provided expectedValue</returns>
        public static bool IsLaunchedWithCorrectParameter(string parameter, string expectedValue)
        {
            foreach (string argument in Environment.GetCommandLineArgs())
            {
                // Only the first argument with this prefix is checked. Any later one is never
                // looked at.
                if (argument.StartsWith(parameter))
                {
                    // With "-mode", "-mode=x" compares as "x". An argument with no "=" is compared
                    // whole.
                    var value = argument.Replace(parameter + "=", "");
                    return value == expectedValue;
                }
            }

            return false;
        }
    }
}

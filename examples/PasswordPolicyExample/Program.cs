/*
 * Loads a password policy from the file with BinaryFormatter, or starts from a new one when the
 * file is absent, and lets the user edit it in the PelmeviaPassword dialog. The file is written
 * back only when the dialog returns OK. Each further argument is then checked with Verify against
 * whichever policy is current at that point. The program exits with 2 when the file argument is
 * missing and with 0 otherwise.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Pelmevia.Utility;

namespace PasswordPolicyExample
{
    /// <summary>
    /// Edits the password policy kept in a file, then checks each password given against it.
    /// Usage: PasswordPolicyExample policy-file [password ...]
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Windows Forms modal dialogs need a single-threaded apartment thread.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: PasswordPolicyExample <policy file> [password ...]");
                return (2);
            }

            BinaryFormatter formatter = new BinaryFormatter();
            PelmeviaPasswordPolicy policy = new PelmeviaPasswordPolicy(-1);
            if (File.Exists(args[0]))
            {
                using (FileStream stream = File.OpenRead(args[0]))
                {
                    // The cast throws InvalidCastException if the file holds another type; nothing
                    // here catches it.
                    policy = (PelmeviaPasswordPolicy)formatter.Deserialize(stream);
                }
            }

            using (PelmeviaPassword dialog = new PelmeviaPassword())
            {
                dialog.PasswordPolicy = policy;
                dialog.HelpTopicID = 1001;
                dialog.Title = "Password Policy";
                dialog.Instruction = "Choose the rules that every password must meet.";
                dialog.SaveButtonText = "&Save";
                // On Cancel the file stays untouched, but the loaded policy is still used for the
                // checks below.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    policy = dialog.PasswordPolicy;
                    // File.Create truncates an existing file before the edited policy is written.
                    using (FileStream stream = File.Create(args[0]))
                    {
                        formatter.Serialize(stream, policy);
                    }
                    Console.WriteLine("Saved: length {0}, numbers {1}, symbols {2}, upper case {3}, lower case {4}, valid symbols \"{5}\"",
                        policy.nPasswordLength, policy.nNumberOfNumbers, policy.nNumberOfSymbols,
                        policy.nNumberOfUpperCase, policy.nNumberOfLowerCase, policy.strValidSymbols);
                }
            }

            for (int i = 1; i < args.Length; i++)
            {
                // Arguments from index 1 on are passwords, each checked under the user name
                // "user"; the printed number is Verify's result, which the tests expect to be 0
                // for a password that meets every rule.
                Console.WriteLine("{0}: {1}", args[i], PelmeviaPassword.Verify(policy, "user", args[i]));
            }
            return (0);
        }
    }
}

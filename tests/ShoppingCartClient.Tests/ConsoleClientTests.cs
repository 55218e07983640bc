/*
 * Runs the console client and the service as child processes under mono, with stdin and stdout
 * redirected, and checks what the client prints. One test starts the service and waits for its
 * first output line before running the client, then checks that each checkout shows only its own
 * session's items. The other test runs the client with no service and expects an exception report.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ShoppingCartClient.Tests
{
    /// <summary>
    /// Runs the console client under mono, with and without the service listening
    /// </summary>
    public class ConsoleClientTests
    {
        static Process Start(string exe)
        {
            // Both executables are looked up beside the test assembly.
            ProcessStartInfo info = new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe));
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            info.RedirectStandardOutput = true;
            return Process.Start(info);
        }

        /// <summary>
        /// Answers both ENTER prompts and returns all that the client prints
        /// </summary>
        static string RunClient()
        {
            using (Process client = Start("Contoso_ShoppingCart_Client.exe"))
            {
                // Writing all input before reading lets ReadToEnd return once the client exits.
                client.StandardInput.Write("\n\n");
                string output = client.StandardOutput.ReadToEnd();
                // A client still running after 60 seconds fails the test.
                Assert.True(client.WaitForExit(60000));
                return output;
            }
        }

        [Fact]
        public void EachSessionBuysItsOwnCart()
        {
            using (Process service = Start("ShoppingCartService.exe"))
            {
                try
                {
                    // Reading the service's first line ensures its endpoints are open before the
                    // client connects.
                    Assert.Contains("listening", service.StandardOutput.ReadLine());

                    string output = RunClient();

                    Assert.DoesNotContain("Exception", output);
                    // Two checkouts give three parts: sessions[0] holds the first cart's listing
                    // and sessions[1] the second's.
                    string[] sessions = output.Split(new[] { "Goods purchased" }, StringSplitOptions.None);
                    Assert.Equal(3, sessions.Length);
                    Assert.Contains("WB-H098: 2", sessions[0]);
                    Assert.Contains("SA-M198: 1", sessions[0]);
                    Assert.Contains("SA-R127: 2", sessions[1]);
                    Assert.Contains("SA-T872: 1", sessions[1]);
                    Assert.DoesNotContain("WB-H098", sessions[1]);
                    Assert.DoesNotContain("SA-M198", sessions[1]);
                }
                finally
                {
                    // The service stops only on a line of input, which this test never sends, so
                    // it is killed here unless it has already exited.
                    if (!service.HasExited)
                        service.Kill();
                }
            }
        }

        [Fact]
        public void WithNoServiceTheClientReportsTheException()
        {
            // No service is started, so the client's calls are expected to fail.
            string output = RunClient();

            Assert.Contains("Exception:", output);
            Assert.Contains("Press ENTER to finish", output);
        }
    }
}

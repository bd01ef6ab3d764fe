/*
 * Each test runs the program's entry point in-process with chosen arguments and captures standard
 * output, where the stub broker prints the contract, the command and the XML-serialized request.
 * The assertions then search that text for the message id, the associated app and the battery-time
 * substitution.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;

namespace ShowBatteryLowToastNotification.Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// Compared as a whole element, so the id text turning up in some other element does not
        /// match.
        /// </summary>
        const string DefaultMsgId = "<Id>EE33EA19-0A95-415F-965A-72D862CE9CF1</Id>";

        // Starts the program through its entry point and returns what the stand-in broker was handed.
        static string Run(params string[] args)
        {
            StringWriter output = new StringWriter();
            // A fresh writer per call means the returned text holds only this run's output.
            Console.SetOut(output);
            // The array is wrapped in an object array so that it reaches Main as its single
            // string[] argument instead of being spread out as the argument list.
            Assembly.Load("ShowBatteryLowToastNotification").EntryPoint.Invoke(null, new object[] { args });
            return output.ToString();
        }

        [Fact]
        public void BatteryTimeAloneQueuesDefaultMessageWithSubstitution()
        {
            string sent = Run("25 minutes");
            Assert.Contains(DefaultMsgId, sent);
            Assert.Contains("<Key>%_BATTERY_TIME_WARNING_%</Key>", sent);
            Assert.Contains("<Value>25 minutes</Value>", sent);
        }

        [Fact]
        public void OtherAppIdSwitchesAppAndMessageId()
        {
            string sent = Run("25 minutes", "Other.App");
            Assert.Contains("<Id>FD589529-5E76-4A19-A051-70E9FE9F40D3</Id>", sent);
            Assert.Contains("<AssociatedApp>Other.App</AssociatedApp>", sent);
        }

        [Fact]
        public void DefaultAppIdAsSecondArgumentKeepsDefaultMessageId()
        {
            // Reads the default app name from a one-argument run, so this test needs no hard-coded
            // name; passing that name explicitly must still give the default id.
            string defaultApp = Regex.Match(Run("25 minutes"), "<AssociatedApp>(.+)</AssociatedApp>").Groups[1].Value;
            Assert.Contains(DefaultMsgId, Run("25 minutes", defaultApp));
        }

        [Fact]
        public void NoArgumentSendsNothing()
        {
            // An empty args array makes the program send no request, so nothing is printed.
            Assert.Empty(Run());
        }
    }
}

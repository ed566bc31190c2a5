/*
 * Runs IxlazoStartupForm in a message loop to check the start-up sequence set by the bootstrap
 * config. The start form is shown, the initializer runs after that, and closing the start form
 * stops the framework and runs terminate. Static flags on TestStartForm and RecordingInitializer
 * carry these observations out of the loop and are reset before the run. A second test registers a
 * start type that is not a Form and checks that the failure arrives as a dialog and a single log
 * entry.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Ixlazo.Initialization;
using Ixlazo.Unity;
using Ixlazo.Windows.Forms;
using Microsoft.Practices.Unity;
using Xunit;

namespace Ixlazo.Tests.Windows
{
    /// <summary>The start form of IxlazoBootstrap.config; it closes itself once the initializer has run.</summary>
    public class TestStartForm : Form
    {
        public static bool WasShown;

        public TestStartForm()
        {
            Shown += (s, e) =>
            {
                WasShown = true;
                // The form polls every 20 ms and closes only once InitializeRan is set, so the
                // startup run cannot end before initialization has finished.
                var timer = new Timer { Interval = 20 };
                timer.Tick += (s2, e2) =>
                {
                    if (RecordingInitializer.InitializeRan)
                    {
                        timer.Stop();
                        Close();
                    }
                };
                timer.Start();
            };
        }
    }

    /// <summary>The initializer of IxlazoBootstrap.config.</summary>
    public class RecordingInitializer : InitializerBase
    {
        /// <summary>
        /// It is volatile because the start form's timer reads it while the initializer may set it
        /// from another thread.
        /// </summary>
        public static volatile bool InitializeRan;
        public static bool StartFormShownBeforeInitialize;
        public static bool TerminateRan;

        protected override void InternalInitialize()
        {
            // Recording WasShown at this point shows whether the start form was visible before
            // initialization began.
            StartFormShownBeforeInitialize = TestStartForm.WasShown;
            InitializeRan = true;
        }

        protected override void InternalTerminate()
        {
            TerminateRan = true;
        }
    }

    [Collection("Windows")]
    public class StartupTests
    {
        [Fact]
        public void StartupFormShowsStartFormInitializesAfterShownAndExitsOnClose()
        {
            using (var env = new WindowsTestEnvironment())
            {
                // The static flags keep their values between tests, so they are cleared before the
                // run.
                TestStartForm.WasShown = RecordingInitializer.InitializeRan = RecordingInitializer.TerminateRan =
                    RecordingInitializer.StartFormShownBeforeInitialize = false;
                WindowsTestEnvironment.Run(new IxlazoStartupForm());

                Assert.True(TestStartForm.WasShown);
                Assert.True(RecordingInitializer.StartFormShownBeforeInitialize);
                // After the start form closes, the framework has stopped, terminate has run and no
                // error dialog was shown.
                Assert.False(IxlazoFramework.IsRunning);
                Assert.True(RecordingInitializer.TerminateRan);
                Assert.Empty(env.Dialogs);
            }
        }

        [Fact]
        public void BadStartFormTypeGoesToInitializationFailureHandler()
        {
            using (var env = new WindowsTestEnvironment())
            {
                // Not a Form.
                UnityManager.GetBootstrapContainer().RegisterInstance<Type>("StartFormType", typeof(object));
                var startup = new IxlazoStartupForm();
                // The hidden startup form stays open after the failure; it is closed once the error is shown.
                env.DialogClosed = startup.Close;
                WindowsTestEnvironment.Run(startup);

                Assert.Equal(new[] { "エラー:予期せぬエラーが発生しました。" }, env.Dialogs);
                // The typeof(object) start type surfaces as a NullReferenceException in the only
                // log entry, and the user sees the generic unexpected-error text.
                Assert.Contains(Environment.NewLine + typeof(NullReferenceException) + ": ", WindowsTestEnvironment.ErrorLog.Single());
            }
        }
    }
}

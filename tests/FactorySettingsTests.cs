/*
 * xUnit tests that run the factory settings service and its dialogs through TestHost. Each test
 * queues one answer per window, in the order the windows appear. It then checks the result, the
 * parameter groups, environment attributes such as the status labels and the suspend flag, and
 * register 100 of the drive. Tests that name a single dialog call its ShowModal directly through
 * Answer, so only that window has to be answered.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ATV212FactorySettings;
using Xunit;
using static TestHost;

public class FactorySettingsTests
{
    /// <summary>
    /// Internal so TestHost can set the connection status. Each path is a chain of CFG/PRM/ATB
    /// segments that TestHost.Environment resolves under MDL#Environment.
    /// </summary>
    internal const string ConnexionStatus = "CFG#States|CFG#ApplicativeStates|PRM#ConnexionStatus|ATB#value";
    private const string CurrentOperation = "CFG#DTMStatusBar|PRM#CurrentOperation_Area|ATB#label.Text";
    private const string Warning = "CFG#DTMStatusBar|PRM#WarningMessage_Area|ATB#label.Text";
    private const string Suspend = "CFG#States|CFG#AdditionnalStates|CFG#FCSStates|PRM#suspendDuringFCS|ATB#value";
    private const string FCSInProgress = "CFG#States|CFG#AdditionnalStates|CFG#FCSStates|PRM#FCSInProgress|ATB#value";
    private const string TypBased = "ModbusSL_TypBasedFactorySettings";
    private const string Success = "Successfully sent Factory settings command to  drive!";

    private static Action<Form> Choose(string radio)
    {
        return panel => { Find<RadioButton>(panel, radio).Checked = true; Click(panel, "Ok"); };
    }

    /// <summary>
    /// Any window whose default answer is Ok can reuse this one action.
    /// </summary>
    private static readonly Action<Form> Ok = window => Click(window, "Ok");

    /// <summary>
    /// Asserts the values that hold before the service changes anything: BaseFrequency 6000 with
    /// factory value 5000, HighSpeed 4500, AccelerationTime 250 and FCSInProgress false. Tests that
    /// end in a refusal or cancel call it to show that nothing was written.
    /// </summary>
    private static void AssertUnchanged(TestHost host)
    {
        Assert.Equal("6000", host.Parameter(TypBased, "BaseFrequency", "Value").AsString());
        Assert.Equal("5000", host.Parameter(TypBased, "BaseFrequency", "FactoryValue").AsString());
        Assert.Equal("4500", host.Parameter("ModbusSL_TypBased_ReferenceBased_FactorySettings", "HighSpeed", "Value").AsString());
        Assert.Equal("250", host.Parameter("ModbusSL_FactorySettings", "AccelerationTime", "Value").AsString());
        Assert.False(host.Environment(FCSInProgress).AsBoolean());
    }

    [Fact]
    public void OfflineFactoryResetGivesEveryGroupItsFactoryValues()
    {
        using (var host = new TestHost())
        {
            // The windows come in this order: the type panel with factory reset preselected, then
            // the safety screen, then the result message. The warning label is set only while the
            // safety screen is open.
            bool result = host.RunService(
                panel => { Assert.True(Find<RadioButton>(panel, "radioFactoryReset").Checked); Click(panel, "Ok"); },
                safety => { Assert.Equal("If a Factory Settings file exists, it will be replaced.", host.Environment(Warning).AsString()); Click(safety, "Ok"); },
                message =>
                {
                    Assert.Equal(Success, Find<Label>(message, "lblMessage").Text);
                    Assert.NotNull(Find<PictureBox>(message, "pbStatusImage").Image);
                    Assert.True(host.Environment(Suspend).AsBoolean());
                    Click(message, "Ok");
                });

            Assert.True(result);
            // A full offline reset gives both frequencies their factory value of 5000 and clears
            // their ModifiedFS flag.
            foreach (string id in new[] { "BaseFrequency", "RatedMotorFrequency" })
            {
                Assert.Equal("5000", host.Parameter(TypBased, id, "Value").AsString());
                Assert.False(host.Parameter(TypBased, id, "Value").GetProperty("ModifiedFS").AsBoolean());
            }
            Assert.Equal("5000", host.Parameter("ModbusSL_TypBased_ReferenceBased_FactorySettings", "HighSpeed", "Value").AsString());
            Assert.Equal("100", host.Parameter("ModbusSL_FactorySettings", "AccelerationTime", "Value").AsString());
            Assert.Equal("100", host.Parameter("ModbusSL_FactorySettings", "DecelerationTime", "Value").AsString());
            // TyP stays "0" and register 100 stays at its starting 0, because nothing is written
            // to the drive while offline.
            Assert.Equal("0", host.TyP.AsString());
            Assert.Equal("", host.Environment(CurrentOperation).AsString());
            Assert.Equal("", host.Environment(Warning).AsString());
            Assert.False(host.Environment(Suspend).AsBoolean());
            Assert.True(host.Environment(FCSInProgress).AsBoolean());
            Assert.Equal(0, host.DriveTyP);
        }
    }

    [Theory]
    [InlineData("radio50HzReset", "5000")]
    [InlineData("radio60HzReset", "6000")]
    public void FrequencyResetsSetOnlyTheTypeBasedGroup(string radio, string frequency)
    {
        using (var host = new TestHost())
        {
            // The three answers cover the type panel, the safety screen and the result message.
            // The 50 Hz choice gives 5000 and the 60 Hz choice gives 6000, in both Value and
            // FactoryValue, while the other groups keep their starting values.
            Assert.True(host.RunService(Choose(radio), Ok, Ok));

            Assert.Equal(frequency, host.Parameter(TypBased, "RatedMotorFrequency", "Value").AsString());
            Assert.Equal(frequency, host.Parameter(TypBased, "RatedMotorFrequency", "FactoryValue").AsString());
            Assert.Equal("4500", host.Parameter("ModbusSL_TypBased_ReferenceBased_FactorySettings", "HighSpeed", "Value").AsString());
            Assert.Equal("250", host.Parameter("ModbusSL_FactorySettings", "AccelerationTime", "Value").AsString());
            Assert.Equal("0", host.TyP.AsString());
        }
    }

    [Fact]
    public void OnlineFactoryResetWritesTheTypeToTheDriveThenResetsOffline()
    {
        using (var host = new TestHost(online: true))
        {
            // Ok keeps factory reset, which writes 3 to register 100. The drive records one
            // protocol timeout reset and ends up disconnected, and the groups still get their
            // factory values.
            Assert.True(host.RunService(Ok, Ok, Ok));

            Assert.Equal(3, host.DriveTyP);
            Assert.Equal(1, host.Device.ProtocolsManager.Drive.ProtocolTimeoutResets);
            Assert.False(host.Device.ProtocolsManager.Drive.Connected);
            Assert.Equal("5000", host.Parameter(TypBased, "BaseFrequency", "Value").AsString());
        }
    }

    [Fact]
    public void OnlineResetFailsWhenTheHostDoesNotResumeTheConnection()
    {
        using (var host = new TestHost(online: true))
        {
            // With ContinueConnect answering false, the type is still written (3), but the groups
            // keep 6000 and the service returns false.
            host.Kernel.ServicesManager.RegisterSynchronousService("ContinueConnect", arguments => new object[] { false });

            bool result = host.RunService(Ok, Ok, message => { Assert.Equal("Try again!", Find<Label>(message, "lblMessage").Text); Click(message, "Ok"); });

            Assert.False(result);
            Assert.Equal(3, host.DriveTyP);
            Assert.Equal("6000", host.Parameter(TypBased, "BaseFrequency", "Value").AsString());
        }
    }

    [Fact]
    public void OnlineResetFailsWhenTheDriveRefusesTheWrite()
    {
        // Removing the register 100 entry from the drive data makes the write of the type fail, so
        // the groups are never reset.
        using (var host = new TestHost(online: true, editData: data => data.Replace("<register address=\"100\" value=\"0\" />", "")))
        {
            bool result = host.RunService(Ok, Ok, message => { Assert.Equal("Try again!", Find<Label>(message, "lblMessage").Text); Click(message, "Ok"); });

            Assert.False(result);
            Assert.Equal("6000", host.Parameter(TypBased, "BaseFrequency", "Value").AsString());
        }
    }

    [Fact]
    public void AFailureDuringTheResetIsShownAndReleasesTheWaitWindowAndTheSuspend()
    {
        // string.Replace removes every UInt16 FactoryValue attribute whose value is 5000, so the
        // reset fails partway through.
        using (var host = new TestHost(editData: data => data.Replace("<attribute id=\"FactoryValue\" type=\"UInt16\" value=\"5000\" />", "")))
        {
            bool result = host.RunService(Ok, Ok, message =>
            {
                Assert.Equal("Factory Settings", message.Text);
                // This error window uses a label named "Message", not the "lblMessage" of the
                // result dialog.
                Assert.StartsWith("Try again!", Find<Label>(message, "Message").Text);
                Click(message, "Ok");
            });

            Assert.False(result);
            Assert.False(host.Environment(Suspend).AsBoolean());
            // After the failure, neither the "Please wait" window nor the suspend flag may remain.
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), form => form.Text == "Please wait");
        }
    }

    [Theory]
    [InlineData("radioCommTimeClear", 5)]
    [InlineData("radioElapseTimerReset", 9)]
    public void AdvancedOptionsOnlineWriteTheirTypeAndLeaveTheGroups(string radio, int type)
    {
        using (var host = new TestHost(online: true))
        {
            // The advanced radio buttons stay hidden until pictureExpand is clicked, and they are
            // enabled only online. The chosen type (5 or 9) goes both to register 100 and to TyP.
            Assert.True(host.RunService(panel => { Click(panel, "pictureExpand"); Assert.True(Find<RadioButton>(panel, radio).Enabled); Choose(radio)(panel); }, Ok, Ok));

            Assert.Equal(type, host.DriveTyP);
            Assert.Equal(type.ToString(), host.TyP.AsString());
            Assert.Equal("6000", host.Parameter(TypBased, "BaseFrequency", "Value").AsString());
        }
    }

    [Theory]
    [InlineData(true, false)]
    [InlineData(false, true)]
    public void LockedDriveOrRunningMotorIsRefused(bool locked, bool motorRunning)
    {
        using (var host = new TestHost())
        {
            // Setting F700 to 1 locks the drive. Each InlineData row sets just one of the two
            // blocking conditions.
            host.Device.ParametersManager.GetModel("DeviceParameters").GetConfiguration("RAM").GetParameter("F700").GetAttribute("Value").ChangeFrom(null, locked ? 1 : 0);
            host.Environment("CFG#States|CFG#DeviceStates|PRM#MotorRunning|ATB#value").ChangeFrom(null, motorRunning);

            // A refusal shows only the "Authorized Operation" message. Answer asserts that no
            // other window follows.
            bool result = host.RunService(message => { Assert.Equal("Authorized Operation", message.Text); Click(message, "Ok"); });

            Assert.False(result);
            AssertUnchanged(host);
            Assert.Equal("", host.Environment(CurrentOperation).AsString());
        }
    }

    [Fact]
    public void CancelOnTheTypePanelClearsTheLabelsAndChangesNothing()
    {
        using (var host = new TestHost())
        {
            // Answer fails if any window appears after the cancel, and the service returns false.
            Assert.False(host.RunService(panel => Click(panel, "Cancel")));

            AssertUnchanged(host);
            Assert.Equal("", host.Environment(CurrentOperation).AsString());
            Assert.Equal("", host.Environment(Warning).AsString());
        }
    }

    [Fact]
    public void ClosingTheSafetyScreenWithoutOkChangesNothing()
    {
        using (var host = new TestHost())
        {
            // Closing the safety screen any way other than Ok aborts the run, as Cancel does.
            Assert.False(host.RunService(Ok, safety => safety.Close()));

            AssertUnchanged(host);
            Assert.Equal("0", host.TyP.AsString());
        }
    }

    [Fact]
    public void GetConnectionStatusIsTrueOnlyWhenOnline()
    {
        using (var host = new TestHost(online: true))
        {
            var service = new ATV212FactorySettings.ATV212FactorySettings(host.Device);
            Assert.True(service.GetConnectionStatus());
            // Any status other than "ONLINE", "CONNECTING" included, reports false.
            host.Environment(ConnexionStatus).ChangeFromString(null, "CONNECTING");
            Assert.False(service.GetConnectionStatus());
        }
    }

    [Fact]
    public void TypePanelPreselectsThePreviousChoice()
    {
        using (var host = new TestHost())
        {
            // The first element preselects a choice: mrOktyp2 checks the 60 Hz radio button, and
            // Ok returns that same result.
            var result = host.Answer(() => ATV212FactorySettingsTypePanel.ShowModal(new object[] { ATV212FactorySettingsTypePanel.ModalResult.mrOktyp2, false }, host.Kernel),
                panel => { Assert.True(Find<RadioButton>(panel, "radio60HzReset").Checked); Click(panel, "Ok"); });

            Assert.Equal(ATV212FactorySettingsTypePanel.ModalResult.mrOktyp2, result);
        }
    }

    [Fact]
    public void TypePanelAdvancedOptionsAreDisabledOfflineAndCollapseBackToFactoryReset()
    {
        using (var host = new TestHost())
        {
            // With the second element false, the advanced radio buttons show but stay disabled.
            // Collapsing hides them and moves the preselected mrOktyp9 back to factory reset, so
            // the panel returns mrOktyp3.
            var result = host.Answer(() => ATV212FactorySettingsTypePanel.ShowModal(new object[] { ATV212FactorySettingsTypePanel.ModalResult.mrOktyp9, false }, host.Kernel),
                panel =>
                {
                    Click(panel, "pictureExpand");
                    Assert.True(Find<RadioButton>(panel, "radioElapseTimerReset").Visible);
                    Assert.False(Find<RadioButton>(panel, "radioElapseTimerReset").Enabled);
                    Click(panel, "pictureCollapse");
                    Assert.False(Find<RadioButton>(panel, "radioElapseTimerReset").Visible);
                    Assert.True(Find<RadioButton>(panel, "radioFactoryReset").Checked);
                    Click(panel, "Ok");
                });

            Assert.Equal(ATV212FactorySettingsTypePanel.ModalResult.mrOktyp3, result);
        }
    }

    [Fact]
    public void TypePanelHelpShowsItsTopicAndCancelReturnsCancel()
    {
        using (var host = new TestHost())
        {
            // Help shows a second window, which the second queued answer handles. The panel's
            // answer then clicks Cancel, which returns mrCancel.
            var result = host.Answer(() => ATV212FactorySettingsTypePanel.ShowModal(new object[] { ATV212FactorySettingsTypePanel.ModalResult.mrOktyp3, false }, host.Kernel),
                panel => { Click(panel, "Help"); Click(panel, "Cancel"); },
                help => { Assert.Equal("ATV212FactorySettings", Find<Label>(help, "Topic").Text); help.Close(); });

            Assert.Equal(ATV212FactorySettingsTypePanel.ModalResult.mrCancel, result);
        }
    }

    [Fact]
    public void CautionPanelStaysOpenAfterOkUntilTheCallerClosesIt()
    {
        using (var host = new TestHost())
        {
            // The ModalParam carries the warning text and the handshake: BeforeClosing, Result and
            // CloseDialogBox.
            var param = new DeferredCloseDialogBox.ModalParam("warning text");
            var result = host.Answer(() => ATV212FactorySettingPanel.ShowModal(host.Kernel, new object[] { "danger text", param }),
                panel =>
                {
                    Assert.Equal("danger text", Find<Label>(panel, "lblDanger").Text);
                    Assert.Equal("warning text", Find<Label>(panel, "lblWarning").Text);
                    Click(panel, "Ok");
                    // Ok signals BeforeClosing and sets Result to 1, but the panel does not close
                    // on its own.
                    Assert.True(param.BeforeClosing.WaitOne(0));
                    Assert.Equal(1, param.Result);
                    // Sleeping and pumping messages gives the panel a chance to close; it must
                    // stay visible, with lblDanger disabled, until the caller releases it.
                    Thread.Sleep(200);
                    Application.DoEvents();
                    Assert.True(panel.Visible);
                    Assert.False(Find<Label>(panel, "lblDanger").Enabled);
                    // Only setting CloseDialogBox lets ShowModal return Ok.
                    param.CloseDialogBox.Set();
                });

            Assert.Equal(ATV212FactorySettingPanel.ModalResult.Ok, result);
        }
    }

    [Fact]
    public void CautionPanelCancelClosesAtOnce()
    {
        using (var host = new TestHost())
        {
            var param = new DeferredCloseDialogBox.ModalParam("warning text");
            // Cancel skips the deferred close and still signals BeforeClosing.
            var result = host.Answer(() => ATV212FactorySettingPanel.ShowModal(host.Kernel, new object[] { "danger text", param }), panel => Click(panel, "Cancel"));

            Assert.Equal(ATV212FactorySettingPanel.ModalResult.Cancel, result);
            Assert.True(param.BeforeClosing.WaitOne(0));
        }
    }

    [Fact]
    public void CautionPanelWithoutAModalParamClosedByItsWindowCancels()
    {
        using (var host = new TestHost())
        {
            // A plain string replaces the ModalParam, and closing the window returns Cancel.
            var result = host.Answer(() => ATV212FactorySettingPanel.ShowModal(host.Kernel, new object[] { "danger text", "warning text" }), panel => panel.Close());

            Assert.Equal(ATV212FactorySettingPanel.ModalResult.Cancel, result);
        }
    }

    [Fact]
    public void ResultDialogShowsItsMessageAndImage()
    {
        using (var host = new TestHost())
        using (var image = new Bitmap(8, 8))
        {
            // Assert.Same shows the image is displayed as the same instance that was passed in.
            var result = host.Answer(() => ATV212FactorySettingsResult.ShowModal(host.Kernel, new object[] { "the message", image }),
                message => { Assert.Equal("the message", Find<Label>(message, "lblMessage").Text); Assert.Same(image, Find<PictureBox>(message, "pbStatusImage").Image); Click(message, "Ok"); });

            Assert.Equal(ATV212FactorySettingsResult.ModalResult.Ok, result);
        }
    }

    [Fact]
    public void SafetyScreenShowsItsStatementsAndReloadsThemOnCultureChange()
    {
        using (var host = new TestHost())
        {
            var manager = host.Kernel.ElementsProvider.GetElement<DD.FM.Architecture.FunctionsManagerBrick>("ATV212#FunctionModule#FunctionModule.DD.UserFunctions");
            var result = host.Answer(() => manager.DisplayComplexDialogBoxNoBorder("SafetyScreenId", new object[] { false }),
                window =>
                {
                    // The SafetyWarning is the first control of the borderless window.
                    var safety = (SafetyWarning)window.Controls[0];
                    Assert.Equal("Factory Settings", safety.StatementOfHazard);
                    Assert.Equal("Failed to send Factory settings command to  drive!", safety.StatementOfConsequence);
                    // Clearing the avoidance text before changing culture shows that
                    // ChangeUICulture reloads all the statements. The "\n" separates the heading
                    // from its text.
                    safety.StatementOfAvoidance = "";
                    safety.ChangeUICulture(CultureInfo.InvariantCulture);
                    Assert.Equal("Danger\nIf the Factory Settings command is carried out, the current drive configuration will be lost.", safety.StatementOfAvoidance);
                    Click(window, "Ok");
                });

            // After Ok, the first element of the result is 1.
            Assert.Equal("1", result[0].ToString());
        }
    }
}

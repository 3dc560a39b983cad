/*
 * These xUnit tests drive the fax agent through the WCF client that Wire sets up, and some also
 * call the agent or the fax server directly. Each test builds its own Wire in a using block, so
 * disposing it stops the server and deletes the temporary folder. Several assertions read
 * wire.Server.Modules to check server state that the client does not return. Channels are
 * addressed either by a module and channel pair or by one flat channel number. With two modules of
 * four channels each, flat numbers run from 0 to 7.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using BRIRONIX;
using WelsaRix.Common;
using WelsaRix.FaxServer;
using Xunit;

namespace FaxAgent.Tests
{
    public class FaxAgentTests
    {
        [Fact]
        public void ConfiguresAChannelWithAndWithoutAModule()
        {
            using (Wire wire = new Wire())
            {
                IFaxAgent c = wire.Client;
                // n sets every expected number and string suffix, on sets every flag, and format
                // is the expected receive format name. For example, check(10, false, "Pdf")
                // expects answer rings 11, dial timeout 12, tone digits 13, tone wait 14, a DTMF
                // terminator of 10.5 and the IDs "H10", "L10", "R10", "T10" and "W10".
                Action<Int32, Boolean, String> check = (n, on, format) =>
                {
                    Assert.Equal(n + 1, c.GetChanAnswerRing(1, 1));
                    Assert.Equal(n + 2, c.GetChanDialTimeout(1, 1));
                    Assert.Equal(n + 3, c.GetChanToneDetectDigits(1, 1));
                    Assert.Equal(n + 4, c.GetChannelToneWaitTimeout(1, 1));
                    // No client getter is used for the terminator, so the value is read from the
                    // server object.
                    Assert.Equal(n + 0.5f, wire.Server.Modules[1][1].DTMFTerminator);
                    Assert.Equal(on, c.IsChannelEnabled(1, 1));
                    Assert.Equal(on, c.IsChannelReceiveEnabled(1, 1));
                    Assert.Equal(on, c.IsChannelSendEnabled(1, 1));
                    Assert.Equal(on, c.GetChanToneDetectEnabled(1, 1));
                    Assert.Equal("H" + n, c.GetChanHeaderType(1, 1));
                    // The first pass sets the custom header to "Header", and the second pass
                    // passes null. The expected value is chosen by on because on is false in the
                    // first pass and true in the second.
                    Assert.Equal(on ? null : "Header", wire.Server.Modules[1][1].CustomHeader);
                    Assert.Equal("L" + n, c.GetChanLocalID(1, 1));
                    Assert.Equal("R" + n, c.GetChanRemoteID(1, 1));
                    Assert.Equal("T" + n, c.GetDTMFToneType(1, 1));
                    Assert.Equal("W" + n, c.GetDTMFToneWav(1, 1));
                    Assert.Equal(format, c.GetRecvFormat(1, 1));
                };
                // These calls use the module and channel overloads, which the flat-channel calls
                // below then overwrite.
                c.ConfigureAnswerRings(1, 1, 11); c.ConfigureDialTimeout(1, 1, 12); c.ConfigureToneDetectDigits(1, 1, 13);
                c.ConfigureToneWaitTimeout(1, 1, 14); c.ConfigureDTMFTerminator(1, 1, 10.5f); c.ConfigureEnableChan(1, 1, false);
                c.ConfigureReceiveEnabled(1, 1, false); c.ConfigureSendEnabled(1, 1, false); c.ConfigureToneDetectEnabled(1, 1, false);
                c.ConfigureHeaderStyle(1, 1, "H10", "Header"); c.ConfigureLocalID(1, 1, "L10"); c.ConfigureRemoteID(1, 1, "R10");
                c.ConfigureDTMFToneType(1, 1, "T10"); c.ConfigureDTMFToneWav(1, 1, "W10"); c.ConfigureRecvFormat(1, 1, FaxReceiveFormats.Pdf);
                check(10, false, "Pdf");

                // Channel 1 of module 1 is channel 5 counted across the modules.
                c.ConfigureAnswerRings(5, 21); c.ConfigureDialTimeout(5, 22); c.ConfigureToneDetectDigits(5, 23);
                c.ConfigureToneWaitTimeout(5, 24); c.ConfigureDTMFTerminator(5, 20.5f); c.ConfigureEnableChan(5, true);
                c.ConfigureReceiveEnabled(5, true); c.ConfigureSendEnabled(5, true); c.ConfigureToneDetectEnabled(5, true);
                // Passing null as the custom header should leave the server's CustomHeader null,
                // as check asserts.
                c.ConfigureHeaderStyle(5, "H20", null); c.ConfigureLocalID(5, "L20"); c.ConfigureRemoteID(5, "R20");
                c.ConfigureDTMFToneType(5, "T20"); c.ConfigureDTMFToneWav(5, "W20"); c.ConfigureRecvFormat(5, FaxReceiveFormats.Tiff);
                check(20, true, "Tiff");
                // Module 0 channel 1 was never configured, so its local ID reads as an empty
                // string rather than null.
                Assert.Equal("", c.GetChanLocalID(0, 1));
            }
        }

        [Fact]
        public void AnUnknownModuleOrChannelIsAFaultNamingIt()
        {
            using (Wire wire = new Wire())
            {
                // There are only modules 0 and 1 and each has channels 0 to 3. Module 2, channel 4
                // and flat channel 8 are one past each range, and every fault message must name
                // the bad number.
                Assert.Contains("module 2", Assert.Throws<FaultException>(() => wire.Client.GetChanState(2, 0)).Message);
                Assert.Contains("channel 4", Assert.Throws<FaultException>(() => wire.Client.GetChanState(1, 4)).Message);
                Assert.Contains("channel 8", Assert.Throws<FaultException>(() => { wire.Client.ConfigureEnableChan(8, true); }).Message);
                Assert.Contains("module 2", Assert.Throws<FaultException>(() => wire.Client.GetChannelCount(2)).Message);
            }
        }

        [Fact]
        public void QueriesChannelsAndTheServer()
        {
            using (Wire wire = new Wire())
            {
                IPAddress[] addresses = Dns.GetHostAddresses(Dns.GetHostName());
                IFaxAgent c = wire.Client;
                // The result holds one channel count per module, while GetModuleCount returns the
                // module numbers rather than a count.
                Assert.Equal(new Object[] { 4, 4 }, c.GetChannelCount().ToArray());
                Assert.Equal(4, c.GetChannelCount(1));
                Assert.Equal(new Object[] { 0, 1 }, c.GetModuleCount().ToArray());
                Assert.Equal("Idle", c.GetChanState(1, 3));
                // The expected addresses are derived from the same DNS lookup: the first IPv4 or
                // IPv6 address of the host, or "" when there is none.
                Assert.Equal(addresses.Where(a => a.AddressFamily == AddressFamily.InterNetwork).Select(a => a.ToString()).FirstOrDefault() ?? "", c.GetFSIPAddress());
                Assert.Equal(addresses.Where(a => a.AddressFamily == AddressFamily.InterNetworkV6).Select(a => a.ToString()).FirstOrDefault() ?? "", c.GetFSIPv6Address());
                Assert.Equal(Dns.GetHostName(), c.GetFSServerName());
                Assert.Equal("", c.GetFSPLKCode());
                Assert.Equal(typeof(FaxServer).Assembly.Location, c.GetFSServicePath());
                // This is the configuration file that Wire gave the server, inside the test's own
                // folder.
                Assert.Equal(Path.Combine(wire.Folder, "WelsaRixServer.xml"), c.GetFSConfigurationPath());
                Assert.Equal("", c.GetFSDriverType());
                // A new Wire does not start the server, so the driver type is still empty here.
                Assert.False(c.GetFSIsStarted());
            }
        }

        [Fact]
        public void StartsAndStopsTheFaxServer()
        {
            using (Wire wire = new Wire())
            {
                // Calling the overload without arguments gives the board driver.
                wire.Client.StartFaxServer();
                Assert.True(wire.Client.GetFSIsStarted());
                Assert.Equal("Board", wire.Client.GetFSDriverType());
                wire.Client.StopFaxServer();
                Assert.False(wire.Client.GetFSIsStarted());
                // After a stop the server can be started again, and the overload with credentials
                // switches the driver type to "EtherFax".
                wire.Client.StartFaxServer("localhost", "account", "user", "password");
                Assert.True(wire.Client.GetFSIsStarted());
                Assert.Equal("EtherFax", wire.Client.GetFSDriverType());
            }
        }

        [Fact]
        public void SavesReloadsAndAppliesSettings()
        {
            using (Wire wire = new Wire())
            {
                wire.Client.ConfigureLocalID(0, 1, "555");
                // Only "555" is committed, so the "999" and the disabled channel below exist in
                // memory only.
                wire.Client.FaxServerCommit();
                wire.Client.ConfigureLocalID(0, 1, "999");
                wire.Client.ConfigureEnableChan(0, 3, false);
                // Disabling a channel in the configuration does not change its state until
                // ConfigureAllChannels applies the settings.
                Assert.Equal("Idle", wire.Client.GetChanState(0, 3));
                wire.Client.ConfigureAllChannels();
                Assert.Equal("Disabled", wire.Client.GetChanState(0, 3));
                // Reloading restores the committed "555" and the enabled flag. The live state
                // stays "Disabled" because the reload does not apply settings to the channels.
                wire.Client.FaxServerUpdate();
                Assert.Equal("555", wire.Client.GetChanLocalID(0, 1));
                Assert.True(wire.Client.IsChannelEnabled(0, 3));
                Assert.Equal("Disabled", wire.Client.GetChanState(0, 3));
                // A second FaxServer reading the same file shows that the commit wrote "555" to
                // disk.
                Assert.Equal("555", new FaxServer(wire.Client.GetFSConfigurationPath()).Modules[0][1].LocalID);
            }
        }

        [Fact]
        public void SendsAFaxOnAGivenChannelAndOnAnyFreeOne()
        {
            using (Wire wire = new Wire())
            {
                IFaxAgent c = wire.Client;
                String tiff = wire.Tiff(3);
                c.StartFaxServer();
                // At 500 per page, three pages keep fax 1 busy long enough for the checks made
                // while it is sending.
                wire.Server.PageTime = 500;
                // Flat channel 5 is module 1 channel 1, so the state checks that follow use (1,
                // 1).
                Assert.Equal("Fax 1 sending on channel 5", c.SendFax("1", "555", tiff, 5, "", 200));
                Assert.True(c.GetChanIsActive(1, 1));
                Assert.Equal("Sending", c.GetChanState(1, 1));
                Assert.Equal(14400, c.GetChanConnectSpeed(1, 1));
                Assert.InRange(c.GetChanCurrentPage(1, 1), 1, 3);
                Assert.Equal(1, c.GetFSActiveChannel());
                // One busy channel out of eight is 12.5 percent, which is reported as 12.
                Assert.Equal(12, c.GetFSUtilization());
                // This overload takes no channel, so the first free one, channel 0, is chosen.
                Assert.Equal("Fax 2 sending on channel 0", c.SendFax("2", "555", tiff, "", 200));
                Assert.Equal("Fax 3 sending on channel 1", c.SendFax("3", "555", tiff, 1, "", "caller", 200));
                Assert.Equal("Fax 4 sending on channel 2", c.SendFax("4", "555", tiff, 2, "", "caller", 200, "header", "recipient"));
                // The last two arguments start the send at page 2 of the three, which is why
                // module 0 channel 3 records "Delivered 2 pages".
                Assert.Equal("Fax 5 sending on channel 3", c.SendFax("5", "555", tiff, 3, "", "caller", 200, "header", "recipient", 2, 0));
                // Until polls for up to ten seconds and fails the test if the channels do not go
                // idle.
                Wire.Until(() => c.GetFSActiveChannel() == 0);
                Assert.Equal("Idle", c.GetChanState(1, 1));
                Assert.Equal(0, c.GetChanConnectSpeed(1, 1));
                // After the send the current page stays at the last page sent, while the connect
                // speed goes back to 0.
                Assert.Equal(3, c.GetChanCurrentPage(1, 1));
                Assert.Equal(1, c.GetChanConnectTime(1, 1));
                Assert.Equal("Delivered 3 pages", wire.Server.Modules[1][1].Result);
                Assert.Equal("Delivered 2 pages", wire.Server.Modules[0][3].Result);
            }
        }

        [Fact]
        public void RefusesAndChoosesAFreeChannel()
        {
            using (Wire wire = new Wire())
            {
                IFaxAgent c = wire.Client;
                String tiff = wire.Tiff(3);
                // The server is checked before any channel is chosen.
                Assert.Equal("Fax server not started", c.SendFax("1", "555", tiff, "", null));
                c.StartFaxServer();
                // Send is turned off on all eight flat channels, so that neither a free channel
                // nor a named one can be used.
                for (Int32 channel = 0; channel < 8; channel++)
                {
                    c.ConfigureSendEnabled(channel, false);
                }
                Assert.Equal("No free channel", c.SendFax("1", "555", tiff, "", null));
                Assert.Equal("Channel 3 cannot send", c.SendFax("1", "555", tiff, 3, "", null));
                c.ConfigureSendEnabled(4, true);
                c.ConfigureSendEnabled(6, true);
                // Channel 4 is allowed to send but is disabled as a whole, so it is still refused.
                // That leaves channel 6 as the only channel able to send.
                c.ConfigureEnableChan(4, false);
                Assert.Equal("Channel 4 cannot send", c.SendFax("1", "555", tiff, 4, "", null));
                // The missing file is reported by full path, and the active count that follows
                // shows that no channel was taken for it.
                Assert.Equal("File not found: " + tiff + ".x", c.SendFax("1", "555", tiff + ".x", "", null));
                Assert.Equal(0, c.GetFSActiveChannel());
                Assert.Equal("Fax 1 sending on channel 6", c.SendFax("1", "555", tiff, "", null));
                // Fax 1 now occupies channel 6, so it is refused both by number and as a free
                // channel.
                Assert.Equal("Channel 6 cannot send", c.SendFax("2", "555", tiff, 6, "", null));
                Assert.Equal("No free channel", c.SendFax("2", "555", tiff, "", null));
                c.StopFaxServer();
                // Stopping the server cancels the fax still running on flat channel 6, which is
                // module 1 channel 2.
                Assert.Equal("Cancelled", wire.Server.Modules[1][2].Result);
            }
        }

        [Fact]
        public void AFaxThatCannotBeSentFailsAndLeavesTheLineIdle()
        {
            using (Wire wire = new Wire())
            {
                IFaxAgent c = wire.Client;
                String text = Path.Combine(wire.Folder, "fax.txt");
                File.WriteAllText(text, "not a picture");
                c.StartFaxServer();
                c.SendFax("1", "555", text, 0, "", null);
                // The file's content is checked, not its extension, and the failure is recorded on
                // the channel.
                Assert.Equal("Failed: not a TIFF file", wire.Server.Modules[0][0].Result);
                // A start page of 4 in a three-page TIFF fails on module 0 channel 1.
                c.SendFax("2", "555", wire.Tiff(3), 1, "", "caller", null, null, null, 4, 0);
                Assert.Equal("Failed: start page past the last page", wire.Server.Modules[0][1].Result);
                // Neither failed send leaves a channel busy.
                Assert.Equal(0, c.GetFSActiveChannel());
            }
        }

        [Fact]
        public void CancelsAFax()
        {
            using (Wire wire = new Wire())
            {
                IFaxAgent c = wire.Client;
                c.StartFaxServer();
                Assert.Equal("Fax 1 sending on channel 2", c.SendFax("1", "555", wire.Tiff(3), 2, "", null));
                // A second cancel on the now idle channel reports that there is no fax rather than
                // throwing.
                Assert.Equal("Cancelled", c.CancelFax(2));
                Assert.Equal("Idle", c.GetChanState(0, 2));
                Assert.Equal("No fax on channel 2", c.CancelFax(2));
            }
        }

        [Fact]
        public void RecordsAFaxOutcomeFromAStuFile()
        {
            using (Wire wire = new Wire())
            {
                IFaxAgent c = wire.Client;
                String stu = Path.Combine(wire.Folder, "job.stu");
                using (FileStream file = File.Create(stu))
                {
                    // The job file is written with the same data contract that GetFaxJob reads.
                    new System.Runtime.Serialization.DataContractSerializer(typeof(BRIRONIX.FaxAgentJob)).WriteObject(file,
                        new BRIRONIX.FaxAgentJob { ConnectSpeed = 9600, ConnectTime = 42, PagesDelivered = 3, FaxResult = "OK", LocalID = "4441" });
                }
                // The outcome goes to the channel whose local ID matches the job's LocalID, so
                // module 1 channel 0 receives it.
                c.ConfigureLocalID(1, 0, "4441");
                c.GetFaxJob(stu);
                Assert.Equal(9600, c.GetChanConnectSpeed(1, 0));
                Assert.Equal(42, c.GetChanConnectTime(1, 0));
                Assert.Equal(3, c.GetChanCurrentPage(1, 0));
                Assert.Equal("OK", wire.Server.Modules[1][0].Result);

                // The hand-written XML omits FaxResult, and the result is then expected to read as
                // "".
                File.WriteAllText(stu, "<FaxAgentJob xmlns=\"http://agent.example/services/wf/Data/\"><ConnectSpeed>4800</ConnectSpeed><LocalID>4441</LocalID></FaxAgentJob>");
                c.GetFaxJob(stu);
                Assert.Equal(4800, c.GetChanConnectSpeed(1, 0));
                Assert.Equal("", wire.Server.Modules[1][0].Result);

                File.WriteAllText(stu, "<FaxAgentJob xmlns=\"http://agent.example/services/wf/Data/\"><LocalID>9999</LocalID></FaxAgentJob>");
                // When no channel has local ID 9999, the call faults with a message naming that
                // ID.
                Assert.Contains("9999", Assert.Throws<FaultException>(() => { c.GetFaxJob(stu); }).Message);
            }
        }

        [Fact]
        public void SendsADebuggingFaxAndWaitsForItsResult()
        {
            using (Wire wire = new Wire())
            {
                // These calls go straight to the agent object, without the WCF client.
                wire.Agent.StartFaxServer();
                wire.Server.PageTime = 50;
                // Flat channel 7 is module 1 channel 3. SendFaxDebug returns the final result, so
                // the channel is already inactive afterwards.
                Assert.Equal("Delivered 2 pages", wire.Agent.SendFaxDebug("555", wire.Tiff(2), 7, null, true, "caller", "CSI"));
                Assert.False(wire.Server.Modules[1][3].IsActive);
            }
        }
    }
}

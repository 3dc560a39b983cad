/*
 * Exposes a fax server to remote callers. Most public methods read or write one property of a
 * channel or of the server, or pass a lifecycle call (start, stop, commit, update, configure all)
 * to the server; the rest send or cancel faxes, load a job file's results onto a channel, or look
 * up the host's name and addresses. A channel is found in one of two ways, both reading the
 * server's module arrays: by module plus position within that module, or by one flat index that
 * runs through module 0's channels, then module 1's, and so on. A bad index raises
 * ArgumentOutOfRangeException, while sending and cancelling report refusals as returned message
 * strings. Every SendFax and SendFaxDebug overload funnels into Send, filling in defaults for what
 * it omits.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Threading;
using WelsaRix.Common;
using WelsaRix.FaxServer;

namespace BRIRONIX
{
    /// <summary>
    /// The fax agent service: configures and queries the channels of the fax server, and sends and
    /// cancels faxes on them.
    /// </summary>
    public class FaxAgent : IFaxAgent
    {
        /// <summary>
        /// The agent keeps no state of its own, so every setting and line state it reads or writes
        /// lives in the server's module arrays.
        /// </summary>
        private readonly FaxServer server;

        public FaxAgent(FaxServer server)
        {
            this.server = server;
        }

        /// <summary>
        /// Checks the module number before indexing, so a bad one gives ArgumentOutOfRangeException
        /// naming the parameter and value rather than IndexOutOfRangeException. It returns the
        /// server's own array, so writes through it reach the server.
        /// </summary>
        private FaxChannel[] Module(Int32 module)
        {
            if (module < 0 || module >= server.Modules.Length)
            {
                throw new ArgumentOutOfRangeException("module", module, "Unknown module " + module);
            }
            return server.Modules[module];
        }

        /// <summary>
        /// Every channel, counted across all modules in order, module 0's first.
        /// </summary>
        private FaxChannel[] Channels()
        {
            // Flattens the modules into a new array on every call, so flat indexes follow the
            // current module layout: with two modules of four channels, flat index 5 is module 1,
            // channel 1.
            return server.Modules.SelectMany(module => module).ToArray();
        }

        /// <summary>
        /// A channel of the given module, counted from 0 within that module.
        /// </summary>
        private FaxChannel Channel(Int32 module, Int32 channel)
        {
            FaxChannel[] lines = Module(module);
            // The channel number is relative to its module, so 4 is out of range for a
            // four-channel module even when other modules have more channels.
            if (channel < 0 || channel >= lines.Length)
            {
                throw new ArgumentOutOfRangeException("channel", channel, "Unknown channel " + channel + " of module " + module);
            }
            return lines[channel];
        }

        /// <summary>
        /// A channel counted across all modules.
        /// </summary>
        private FaxChannel Channel(Int32 channel)
        {
            FaxChannel[] all = Channels();
            // The valid range is the total across modules, e.g. 0 to 7 for two modules of four.
            if (channel < 0 || channel >= all.Length)
            {
                throw new ArgumentOutOfRangeException("channel", channel, "Unknown channel " + channel);
            }
            return all[channel];
        }

        public void ConfigureAllChannels()
        {
            server.ConfigureAllChannels();
        }

        public void ConfigureAnswerRings(Int32 module, Int32 channel, Int32 value)
        {
            Channel(module, channel).RingsToAnswer = value;
        }

        public void ConfigureDialTimeout(Int32 module, Int32 channel, Int32 value)
        {
            Channel(module, channel).DialTimeout = value;
        }

        public void ConfigureEnableChan(Int32 module, Int32 channel, Boolean value)
        {
            Channel(module, channel).Enabled = value;
        }

        /// <summary>
        /// Sets both parts together; when a caller gives no header, Send uses the custom header set
        /// here as the default header text.
        /// </summary>
        public void ConfigureHeaderStyle(Int32 module, Int32 channel, String value, String customHeader)
        {
            FaxChannel line = Channel(module, channel);
            line.HeaderType = value;
            line.CustomHeader = customHeader;
        }

        public void ConfigureLocalID(Int32 module, Int32 channel, String value)
        {
            Channel(module, channel).LocalID = value;
        }

        public void ConfigureReceiveEnabled(Int32 module, Int32 channel, Boolean value)
        {
            Channel(module, channel).ReceiveEnabled = value;
        }

        public void ConfigureRemoteID(Int32 module, Int32 channel, String value)
        {
            Channel(module, channel).RemoteID = value;
        }

        public void ConfigureSendEnabled(Int32 module, Int32 channel, Boolean value)
        {
            Channel(module, channel).SendEnabled = value;
        }

        public void ConfigureToneDetectEnabled(Int32 module, Int32 channel, Boolean value)
        {
            Channel(module, channel).ToneDetectEnabled = value;
        }

        public void ConfigureToneDetectDigits(Int32 module, Int32 channel, Int32 value)
        {
            Channel(module, channel).ToneDetectDigits = value;
        }

        public void ConfigureToneWaitTimeout(Int32 module, Int32 channel, Int32 value)
        {
            Channel(module, channel).ToneWaitTimeout = value;
        }

        /// <summary>
        /// From here, overloads that take only a channel number address it by flat index through
        /// Channel(Int32), unlike the ones above that also take a module.
        /// </summary>
        public void ConfigureAnswerRings(Int32 channel, Int32 value)
        {
            Channel(channel).RingsToAnswer = value;
        }

        public void ConfigureDialTimeout(Int32 channel, Int32 value)
        {
            Channel(channel).DialTimeout = value;
        }

        public void ConfigureEnableChan(Int32 channel, Boolean value)
        {
            Channel(channel).Enabled = value;
        }

        public void ConfigureHeaderStyle(Int32 channel, String value, String customHeader)
        {
            FaxChannel line = Channel(channel);
            line.HeaderType = value;
            line.CustomHeader = customHeader;
        }

        public void ConfigureLocalID(Int32 channel, String value)
        {
            Channel(channel).LocalID = value;
        }

        public void ConfigureReceiveEnabled(Int32 channel, Boolean value)
        {
            Channel(channel).ReceiveEnabled = value;
        }

        public void ConfigureRemoteID(Int32 channel, String value)
        {
            Channel(channel).RemoteID = value;
        }

        public void ConfigureSendEnabled(Int32 channel, Boolean value)
        {
            Channel(channel).SendEnabled = value;
        }

        public void ConfigureToneDetectEnabled(Int32 channel, Boolean value)
        {
            Channel(channel).ToneDetectEnabled = value;
        }

        public void ConfigureToneDetectDigits(Int32 channel, Int32 value)
        {
            Channel(channel).ToneDetectDigits = value;
        }

        public void ConfigureToneWaitTimeout(Int32 channel, Int32 value)
        {
            Channel(channel).ToneWaitTimeout = value;
        }

        public void ConfigureDTMFTerminator(Int32 channel, float value)
        {
            Channel(channel).DTMFTerminator = value;
        }

        public void ConfigureDTMFTerminator(Int32 module, Int32 channel, float value)
        {
            Channel(module, channel).DTMFTerminator = value;
        }

        public void ConfigureDTMFToneType(Int32 channel, String value)
        {
            Channel(channel).DTMFToneType = value;
        }

        public void ConfigureDTMFToneType(Int32 module, Int32 channel, String value)
        {
            Channel(module, channel).DTMFToneType = value;
        }

        public void ConfigureDTMFToneWav(Int32 channel, String value)
        {
            Channel(channel).DTMFToneWav = value;
        }

        public void ConfigureDTMFToneWav(Int32 module, Int32 channel, String value)
        {
            Channel(module, channel).DTMFToneWav = value;
        }

        public String GetDTMFToneType(Int32 module, Int32 channel)
        {
            return Channel(module, channel).DTMFToneType;
        }

        public String GetDTMFToneWav(Int32 module, Int32 channel)
        {
            return Channel(module, channel).DTMFToneWav;
        }

        public void ConfigureRecvFormat(Int32 channel, FaxReceiveFormats format)
        {
            Channel(channel).RecvFormat = format;
        }

        public void ConfigureRecvFormat(Int32 module, Int32 channel, FaxReceiveFormats format)
        {
            Channel(module, channel).RecvFormat = format;
        }

        public String GetRecvFormat(Int32 module, Int32 channel)
        {
            // Returns the enum member's name, e.g. Pdf, rather than its number.
            return Channel(module, channel).RecvFormat.ToString();
        }

        public Boolean GetChanIsActive(Int32 module, Int32 channel)
        {
            return Channel(module, channel).IsActive;
        }

        public Boolean GetFSIsStarted()
        {
            return server.IsStarted;
        }

        public Boolean IsChannelEnabled(Int32 module, Int32 channel)
        {
            return Channel(module, channel).Enabled;
        }

        public Boolean IsChannelSendEnabled(Int32 module, Int32 channel)
        {
            return Channel(module, channel).SendEnabled;
        }

        public Boolean IsChannelReceiveEnabled(Int32 module, Int32 channel)
        {
            return Channel(module, channel).ReceiveEnabled;
        }

        public String GetFSServicePath()
        {
            return server.ServicePath;
        }

        public String GetChanHeaderType(Int32 module, Int32 channel)
        {
            return Channel(module, channel).HeaderType;
        }

        public String GetChanLocalID(Int32 module, Int32 channel)
        {
            return Channel(module, channel).LocalID;
        }

        public String GetChanRemoteID(Int32 module, Int32 channel)
        {
            return Channel(module, channel).RemoteID;
        }

        public String GetFSConfigurationPath()
        {
            return server.ConfigurationPath;
        }

        public String GetFSDriverType()
        {
            return server.DriverType;
        }

        public String GetChanState(Int32 module, Int32 channel)
        {
            return Channel(module, channel).State;
        }

        /// <summary>
        /// Counts every channel whose IsActive is true across all modules, whether or not it is
        /// enabled.
        /// </summary>
        public Int32 GetFSActiveChannel()
        {
            return Channels().Count(line => line.IsActive);
        }

        public Int32 GetFSUtilization()
        {
            Int32 enabled = Channels().Count(line => line.Enabled);
            // Gives the integer percentage of enabled channels that are active, truncated: 3
            // active of 8 enabled gives 300 / 8 = 37. With no enabled channels it returns 0
            // instead of dividing by zero.
            return enabled == 0 ? 0 : GetFSActiveChannel() * 100 / enabled;
        }

        public Int32 GetChanToneDetectDigits(Int32 module, Int32 channel)
        {
            return Channel(module, channel).ToneDetectDigits;
        }

        public Boolean GetChanToneDetectEnabled(Int32 module, Int32 channel)
        {
            return Channel(module, channel).ToneDetectEnabled;
        }

        public Int32 GetChanConnectTime(Int32 module, Int32 channel)
        {
            return Channel(module, channel).ConnectTime;
        }

        public Int32 GetChanCurrentPage(Int32 module, Int32 channel)
        {
            return Channel(module, channel).CurrentPage;
        }

        public Int32 GetChanConnectSpeed(Int32 module, Int32 channel)
        {
            return Channel(module, channel).ConnectSpeed;
        }

        public Int32 GetChanAnswerRing(Int32 module, Int32 channel)
        {
            return Channel(module, channel).RingsToAnswer;
        }

        public Int32 GetChanDialTimeout(Int32 module, Int32 channel)
        {
            return Channel(module, channel).DialTimeout;
        }

        public Int32 GetChannelToneWaitTimeout(Int32 module, Int32 channel)
        {
            return Channel(module, channel).ToneWaitTimeout;
        }

        public Int32 GetChannelCount(Int32 module)
        {
            return Module(module).Length;
        }

        public ArrayList GetChannelCount()
        {
            // Holds one entry per module, in module order, with that module's channel count, e.g.
            // 4 and 4 for two four-channel modules.
            return new ArrayList(server.Modules.Select(module => module.Length).ToArray());
        }

        public ArrayList GetModuleCount()
        {
            // Holds the module numbers 0 to n - 1 rather than a single count, so two modules give
            // 0 and 1; its Count is the number of modules.
            return new ArrayList(Enumerable.Range(0, server.Modules.Length).ToArray());
        }

        public String GetFSIPAddress()
        {
            return Address(AddressFamily.InterNetwork);
        }

        public String GetFSIPv6Address()
        {
            return Address(AddressFamily.InterNetworkV6);
        }

        private static String Address(AddressFamily family)
        {
            // Resolves this host's own name and takes the first address of the requested family,
            // in the order DNS returns them. With no address of that family it returns an empty
            // string, not null.
            IPAddress address = Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(each => each.AddressFamily == family);
            return address == null ? String.Empty : address.ToString();
        }

        public String GetFSServerName()
        {
            return Dns.GetHostName();
        }

        public String GetFSPLKCode()
        {
            return server.PLKCode;
        }

        public String CancelFax(Int32 channel)
        {
            FaxChannel line = Channel(channel);
            // An idle channel is reported with a message rather than an exception; a flat index
            // out of range still throws from Channel.
            if (!line.IsActive)
            {
                return "No fax on channel " + channel;
            }
            server.Cancel(line);
            // Returns whatever result text the server left on the channel after cancelling.
            return line.Result;
        }

        /// <summary>
        /// Although it returns nothing, it loads a job record written with DataContractSerializer.
        /// It copies the job's connection speed, connect time, delivered page count and result onto
        /// the channel whose LocalID matches the job's.
        /// </summary>
        public void GetFaxJob(String file)
        {
            FaxAgentJob job;
            using (FileStream stream = File.OpenRead(file))
            {
                job = (FaxAgentJob)new DataContractSerializer(typeof(FaxAgentJob)).ReadObject(stream);
            }
            // Matching uses exact, case-sensitive string equality in flat channel order; when
            // several channels share a LocalID, only the first is updated.
            FaxChannel line = Channels().FirstOrDefault(each => each.LocalID == job.LocalID);
            if (line == null)
            {
                throw new ArgumentException("No channel has the local ID " + job.LocalID, "file");
            }
            line.ConnectSpeed = job.ConnectSpeed;
            line.ConnectTime = job.ConnectTime;
            line.CurrentPage = job.PagesDelivered;
            // A null result from the job is stored as an empty string.
            line.Result = job.FaxResult ?? String.Empty;
        }

        public String SendFax(String ID, String faxNumber, String fileID, Int32 faxChannel, String localId, Object resolution)
        {
            // SendFax overloads that lack these parameters send from page 1 with time zone 0 and
            // do not wait; this one also leaves the caller ID, header and recipient unset.
            return Send(ID, faxNumber, fileID, faxChannel, localId, null, resolution, null, null, 1, 0, false);
        }

        public String SendFax(String ID, String faxNumber, String fileID, Int32 faxChannel, String localId, String localCallerId, Object resolution)
        {
            return Send(ID, faxNumber, fileID, faxChannel, localId, localCallerId, resolution, null, null, 1, 0, false);
        }

        public String SendFax(String ID, String faxNumber, String fileID, Int32 faxChannel, String localId, String localCallerId, Object resolution, String headerString, String recipientName, Int32 startPage, Int32 timeZone)
        {
            return Send(ID, faxNumber, fileID, faxChannel, localId, localCallerId, resolution, headerString, recipientName, startPage, timeZone, false);
        }

        public String SendFax(String ID, String faxNumber, String fileID, Int32 faxChannel, String localId, String localCallerId, Object resolution, String headerString, String recipientName)
        {
            return Send(ID, faxNumber, fileID, faxChannel, localId, localCallerId, resolution, headerString, recipientName, 1, 0, false);
        }

        /// <summary>
        /// With no channel given, Send picks the first free channel in flat order.
        /// </summary>
        public String SendFax(String ID, String faxNumber, String fileID, String localID, Object resolution)
        {
            return Send(ID, faxNumber, fileID, null, localID, null, resolution, null, null, 1, 0, false);
        }

        /// <summary>
        /// Sends a fax on the given channel, or on the first free one where none is given; with
        /// wait, returns the fax's result once it has ended.
        /// </summary>
        private String Send(String ID, String faxNumber, String fileID, Int32? faxChannel, String localId, String localCallerId, Object resolution, String headerString, String recipientName, Int32 startPage, Int32 timeZone, Boolean wait)
        {
            // This is checked first, so a stopped server reports this message even when the
            // channel or file is also bad.
            if (!server.IsStarted)
            {
                return "Fax server not started";
            }
            // A channel is free to send only when it is enabled, send-enabled and not active; the
            // same test picks a channel and vets one the caller chose.
            Func<FaxChannel, Boolean> free = each => each.Enabled && each.SendEnabled && !each.IsActive;
            // Null means pick one, and FindIndex returns -1 when no channel is free. A negative
            // number passed by the caller also ends at the message below, not at the range check
            // in Channel.
            Int32 number = faxChannel ?? Array.FindIndex(Channels(), each => free(each));
            if (number < 0)
            {
                return "No free channel";
            }
            // A caller-given index past the last channel throws ArgumentOutOfRangeException here.
            FaxChannel line = Channel(number);
            if (!free(line))
            {
                return "Channel " + number + " cannot send";
            }
            // Only checks that the path exists; whether the file holds a fax image is left to the
            // server.
            if (!File.Exists(fileID))
            {
                return "File not found: " + fileID;
            }
            // A null or empty local ID falls back to the channel's LocalID. A null header falls
            // back to the channel's custom header, but an empty header is kept as given.
            server.Send(line, faxNumber, fileID, String.IsNullOrEmpty(localId) ? line.LocalID : localId, localCallerId, resolution, headerString ?? line.CustomHeader, recipientName, startPage, timeZone);
            if (wait)
            {
                // Busy-waits with no timeout until the channel stops being active, so a waiting
                // debug send blocks its request for the whole transmission; it then returns the
                // result the channel holds.
                SpinWait.SpinUntil(() => !line.IsActive);
                return line.Result;
            }
            // Without wait, the caller only learns that the send started; the outcome is read
            // later from the channel's state and result.
            return "Fax " + ID + " sending on channel " + number;
        }

        public void FaxServerCommit()
        {
            server.Commit();
        }

        public void FaxServerUpdate()
        {
            server.Update();
        }

        public void StopFaxServer()
        {
            server.Stop();
        }

        public void StartFaxServer()
        {
            server.Start();
        }

        public void StartFaxServer(String address, String account, String user, String password)
        {
            server.Start(address, account, user, password);
        }

        public String SendFaxDebug(String fax, String tiff, Int32 channel, Object resolution)
        {
            // Debug sends pass no job ID, so a non-waiting one reports "Fax  sending on channel n"
            // with nothing between the two words, since a null string concatenates as empty.
            return Send(null, fax, tiff, channel, null, null, resolution, null, null, 1, 0, false);
        }

        public String SendFaxDebug(String fax, String tiff, Int32 channel, Object resolution, Boolean wait)
        {
            return Send(null, fax, tiff, channel, null, null, resolution, null, null, 1, 0, wait);
        }

        public String SendFaxDebug(String fax, String tiff, Int32 channel, Object resolution, Boolean wait, String callerID, String CSI)
        {
            // The CSI argument is passed as the local ID, and the caller ID as the local caller
            // ID.
            return Send(null, fax, tiff, channel, CSI, callerID, resolution, null, null, 1, 0, wait);
        }

        public String SendFaxDebug(String fax, String tiff, Int32 channel, Object resolution, Boolean wait, String callerID, String CSI, String senderName, String recipientName)
        {
            // The sender name is passed as the header text, so a null one falls back to the
            // channel's custom header.
            return Send(null, fax, tiff, channel, CSI, callerID, resolution, senderName, recipientName, 1, 0, wait);
        }
    }
}

// Stand-in for the WelsaRix fax server and its fax boards, a device these machines lack: only the
// members the fax agent calls. Settings are saved with XmlSerializer; a fax is "sent" in the
// background, one page each PageTime, after its TIFF's pages are counted. It reaches no network.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Serialization;
using WelsaRix.Common;

namespace WelsaRix.FaxServer
{
    /// <summary>
    /// One line of a fax board: its saved settings and its line state, which is not saved.
    /// </summary>
    public class FaxChannel
    {
        public Boolean Enabled { get; set; } = true;
        public Boolean SendEnabled { get; set; } = true;
        public Boolean ReceiveEnabled { get; set; } = true;
        public Int32 RingsToAnswer { get; set; } = 1;
        public Int32 DialTimeout { get; set; } = 60;
        public String HeaderType { get; set; } = "None";
        public String CustomHeader { get; set; }
        public String LocalID { get; set; } = "";
        public String RemoteID { get; set; } = "";
        public Boolean ToneDetectEnabled { get; set; }
        public Int32 ToneDetectDigits { get; set; }
        public Int32 ToneWaitTimeout { get; set; }
        public float DTMFTerminator { get; set; }
        public String DTMFToneType { get; set; }
        public String DTMFToneWav { get; set; }
        public FaxReceiveFormats RecvFormat { get; set; }

        [XmlIgnore]
        public String State { get; set; }
        public Boolean IsActive
        {
            get { return State == "Sending"; }
        }
        [XmlIgnore]
        public Int32 ConnectSpeed { get; set; }
        [XmlIgnore]
        public Int32 ConnectTime { get; set; }
        [XmlIgnore]
        public Int32 CurrentPage { get; set; }
        [XmlIgnore]
        public String Result { get; set; }

        internal CancellationTokenSource sending;

        internal void GoBack()
        {
            State = Enabled ? "Idle" : "Disabled";
            ConnectSpeed = 0;
        }
    }

    /// <summary>
    /// What Commit writes to the configuration file and Update reads back.
    /// </summary>
    public class FaxServerSettings
    {
        public FaxChannel[][] Modules;
        public String PLKCode;
    }

    public class FaxServer
    {
        public FaxServer(String configurationPath)
        {
            ConfigurationPath = configurationPath;
            FaxServerSettings settings = File.Exists(configurationPath) ? Read() : new FaxServerSettings();
            Modules = settings.Modules ?? Enumerable.Range(0, 2).Select(module => Enumerable.Range(0, 4).Select(channel => new FaxChannel()).ToArray()).ToArray();
            PLKCode = settings.PLKCode ?? "";
            foreach (FaxChannel channel in Channels)
            {
                channel.GoBack();
            }
        }

        private IEnumerable<FaxChannel> Channels
        {
            get { return Modules.SelectMany(module => module); }
        }

        public FaxChannel[][] Modules { get; private set; }
        public String ConfigurationPath { get; private set; }
        public String ServicePath
        {
            get { return typeof(FaxServer).Assembly.Location; }
        }
        public String DriverType { get; private set; } = "";
        public String PLKCode { get; private set; }
        public Boolean IsStarted { get; private set; }
        public String Address { get; private set; }
        public String Account { get; private set; }

        /// <summary>
        /// The milliseconds one page takes to send.
        /// </summary>
        public Int32 PageTime { get; set; } = 1000;

        public void Start()
        {
            DriverType = "Board";
            IsStarted = true;
        }

        public void Start(String address, String account, String user, String password)
        {
            Address = address;
            Account = account;
            DriverType = "EtherFax";
            IsStarted = true;
        }

        public void Stop()
        {
            foreach (FaxChannel channel in Channels)
            {
                Cancel(channel);
            }
            IsStarted = false;
        }

        public void Commit()
        {
            using (FileStream file = File.Create(ConfigurationPath))
            {
                new XmlSerializer(typeof(FaxServerSettings)).Serialize(file, new FaxServerSettings { Modules = Modules, PLKCode = PLKCode });
            }
        }

        public void Update()
        {
            FaxServerSettings settings = Read();
            PLKCode = settings.PLKCode ?? "";
            for (Int32 module = 0; module < Modules.Length; module++)
            {
                for (Int32 channel = 0; channel < Modules[module].Length; channel++)
                {
                    foreach (PropertyInfo setting in typeof(FaxChannel).GetProperties())
                    {
                        if (setting.CanWrite && !setting.IsDefined(typeof(XmlIgnoreAttribute)))
                        {
                            setting.SetValue(Modules[module][channel], setting.GetValue(settings.Modules[module][channel]));
                        }
                    }
                }
            }
        }

        public void ConfigureAllChannels()
        {
            foreach (FaxChannel channel in Channels)
            {
                lock (channel)
                {
                    if (!channel.IsActive)
                    {
                        channel.GoBack();
                        channel.ConnectTime = 0;
                        channel.CurrentPage = 0;
                    }
                }
            }
        }

        public void Send(FaxChannel channel, String faxNumber, String file, String localId, String callerId, Object resolution, String header, String recipient, Int32 startPage, Int32 timeZone)
        {
            Int32 pages = CountPages(file);
            if (pages == 0)
            {
                channel.Result = "Failed: not a TIFF file";
                return;
            }
            if (startPage > pages)
            {
                channel.Result = "Failed: start page past the last page";
                return;
            }
            CancellationTokenSource sending = new CancellationTokenSource();
            lock (channel)
            {
                channel.sending = sending;
                channel.State = "Sending";
                channel.ConnectSpeed = 14400;
                channel.ConnectTime = 0;
            }
            new Thread(() =>
            {
                Stopwatch clock = Stopwatch.StartNew();
                for (Int32 page = startPage; page <= pages; page++)
                {
                    channel.CurrentPage = page;
                    if (sending.Token.WaitHandle.WaitOne(PageTime))
                    {
                        return;
                    }
                    channel.ConnectTime = (Int32)clock.Elapsed.TotalSeconds;
                }
                lock (channel)
                {
                    if (channel.sending == sending)
                    {
                        channel.sending = null;
                        channel.GoBack();
                        channel.Result = "Delivered " + (pages - startPage + 1) + " pages";
                    }
                }
            }) { IsBackground = true }.Start();
        }

        public void Cancel(FaxChannel channel)
        {
            lock (channel)
            {
                if (channel.sending != null)
                {
                    channel.sending.Cancel();
                    channel.sending = null;
                    channel.GoBack();
                    channel.Result = "Cancelled";
                }
            }
        }

        /// <summary>
        /// Counts a TIFF's pages by walking its chain of image file directories; 0 when the file
        /// is not a TIFF.
        /// </summary>
        private static Int32 CountPages(String file)
        {
            Byte[] data = File.ReadAllBytes(file);
            Boolean little = data.Length >= 8 && data[0] == 'I' && data[1] == 'I' && data[2] == 42 && data[3] == 0;
            Boolean big = data.Length >= 8 && data[0] == 'M' && data[1] == 'M' && data[2] == 0 && data[3] == 42;
            if (!little && !big)
            {
                return 0;
            }
            Func<Int64, Int32, Int64> read = (offset, size) =>
            {
                Int64 value = 0;
                for (Int32 i = 0; i < size; i++)
                {
                    value |= (Int64)data[offset + (little ? i : size - 1 - i)] << (8 * i);
                }
                return value;
            };
            Int32 pages = 0;
            for (Int64 directory = read(4, 4); directory != 0; directory = read(directory + 2 + 12 * read(directory, 2), 4))
            {
                pages++;
            }
            return pages;
        }

        private FaxServerSettings Read()
        {
            using (FileStream file = File.OpenRead(ConfigurationPath))
            {
                return (FaxServerSettings)new XmlSerializer(typeof(FaxServerSettings)).Deserialize(file);
            }
        }
    }
}

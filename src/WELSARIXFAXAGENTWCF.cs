using System;
using System.ServiceModel;
using System.Xml.Serialization;
using WelsaRix.Common;
using WelsaRix.FaxServer;

namespace BRIRONIX
{
    /// <summary>
    /// This interface defines the fax agent service contract for use by third party software
    /// developers.
    /// </summary>

    [ServiceContract(Namespace = "http://faxagent.example/services/wf/")]
    public interface IFaxAgent
    {
        /// <summary>
        /// This methods updates all the channels settings.
        /// </summary>
        /// 
        [OperationContract]
        void ConfigureAllChannels();

        /// <summary>
        /// This method updates the ring number on which to answer the specified channel.
        /// </summary>
        /// 
        /// <param name="module">
        /// The module of the desired channel to update.
        /// </param>
        /// 
        /// <param name="channel">
        /// The channel with the RingsToAnswer setting to update.
        /// </param>
        /// 
        /// <param name="value">
        /// The ring number on which to answer the channel.
        /// </param>
        /// 
        [OperationContract(Name = "ConfigureAnswerRingsWithModule")]
        void ConfigureAnswerRings(Int32 module, Int32 channel, Int32 value);

        /// <summary>
        /// This method updates the ring count for a specified channel
        /// </summary>
        /// 
        /// <param name="module">
        /// The module of the channel to configure the ring count.
        /// </param>
        /// 
        /// <param name="channel">
        /// The channel to configure the ring count.
        /// </param>
        /// 
        /// <param name="value">
        /// The ring count for the specified channel.
        /// </param>
        [OperationContract(Name = "ConfigureDialTimeoutWithModule")]
        void ConfigureDialTimeout(Int32 module, Int32 channel, Int32 value);
        
        /// <summary>
        /// This method updates the enabled status of the specified channel.
        /// </summary>
        /// 
        /// <param name="module">
        /// The module of the channel to update.
        /// </param>
        /// 
        /// <param name="channel">
        /// The channel to update.
        /// </param>
        /// 
        /// <param name="value">
        /// True to enable the channel, false to disable the channel.
        /// </param>
        [OperationContract(Name = "ConfigureEnableChanWithModule")]
        void ConfigureEnableChan(Int32 module, Int32 channel, Boolean value);
        
        /// <summary>
        /// This method updates the header type for the specified channel.
        /// </summary>
        /// 
        /// <param name="module">
        /// The module of the channel to update.
        /// </param>
        /// 
        /// <param name="channel">
        /// The channel to update.
        /// </param>
        /// 
        /// <param name="value">
        /// The header type for the specified channel.
        /// </param>
        /// 
        /// <param name="customHeader">
        /// Custom header string, the value can set as NULL if not in use.
        /// </param>
        [OperationContract(Name = "ConfigureHeaderStyleWithModule")]
        void ConfigureHeaderStyle(Int32 module, Int32 channel, String value, String customHeader);
        
        /// <summary>
        /// This method updates the local number for the specified channel.
        /// </summary>
        /// 
        /// <param name="module">
        /// The module of the channel to update.
        /// </param>
        /// 
        /// <param name="channel">
        /// The channel to update.
        /// </param>
        /// 
        /// <param name="value">
        /// The new local fax number to be assigned to the channel.
        /// </param>
        [OperationContract(Name = "ConfigureLocalIDWithModule")]
        void ConfigureLocalID(Int32 module, Int32 channel, String value);
        
        /// <summary>
        /// This method updates the receive enabled status of the specified channel.
        /// </summary>
        /// 
        /// <param name="module">
        /// The module of the channel to update.
        /// </param>
        /// 
        /// <param name="channel">
        /// The channel to update.
        /// </param>
        /// 
        /// <param name="value">
        /// True to enable the channel for receiving, false to disable.
        /// </param>
        [OperationContract(Name = "ConfigureReceiveEnabledWithModule")]
        void ConfigureReceiveEnabled(Int32 module, Int32 channel, Boolean value);
        
        /// <summary>
        /// This method updates the remote number for the specified channel.
        /// </summary>
        /// 
        /// <param name="module">
        /// The module of the channel to update.
        /// </param>
        /// 
        /// <param name="channel">
        /// The channel to update.
        /// </param>
        /// 
        /// <param name="value">
        /// The new remote fax number to be assigned to the channel.
        /// </param>
        [OperationContract(Name = "ConfigureRemoteIDWithModule")]
        void ConfigureRemoteID(Int32 module, Int32 channel, String value);
        
        /// <summary>
        /// This method updates the sending enabled status of the specified channel.
        /// </summary>
        /// 
        /// <param name="module">
        /// The module of the channel to update.
        /// </param>
        /// 
        /// <param name="channel">
        /// The channel to update.
        /// </param>
        /// 
        /// <param name="value">
        /// True to enable the channel for sending, false to disable.
        /// </param>
        [OperationContract(Name = "ConfigureSendEnabledWithModule")]
        void ConfigureSendEnabled(Int32 module, Int32 channel, Boolean value);
        
        /// <summary>
        /// This method updates the DTMF tone detection enabled status of the specified channel.
        /// </summary>
        /// 
        /// <param name="module">
        /// The module of the specified channel.
        /// </param>
        /// 
        /// <param name="channel">
        /// The channel to update.
        /// </param>
        /// 
        /// <param name="value">
        /// True to enable the specifed channel, false to disable it.
        /// </param>
        [OperationContract(Name = "ConfigureToneDetectEnabledWithModule")]
        void ConfigureToneDetectEnabled(Int32 module, Int32 channel, Boolean value);

        /// <summary>
        /// This method updates the DTMF tone detection digit count of the specified channel.
        /// </summary>
        /// 
        /// <param name="module">
        /// The module of the specified channel.
        /// </param>
        /// 
        /// <param name="channel">
        /// The channel to update.
        /// </param>
        /// 
        /// <param name="value">
        /// The number of DTMF digits to detect.
        /// </param>
        [OperationContract(Name = "ConfigureToneDetectDigitsWithModule")]
        void ConfigureToneDetectDigits(Int32 module, Int32 channel, Int32 value);

        /// <summary>
        /// This methods update the time required to wait before firing the ToneWaitTimeoutEvent
        /// </summary>
        /// 
        /// <param name="module">
        /// The module of the channel to update.
        /// </param>
        /// 
        /// <param name="channel">
        /// The channel to update.
        /// </param>
        /// 
        /// <param name="value">
        /// Value as milliseconds to wait before firing the event.
        /// </param>
        /// 
        [OperationContract(Name = "ConfigureToneWaitTimeoutWithModule")]
        void ConfigureToneWaitTimeout(Int32 module, Int32 channel, Int32 value);

        /// <summary>
        /// This methods updates the ring number on which to answer the specified channel.
        /// </summary>
        /// 
        /// <param name="channel">
        /// The channel with the RingsToAnswer setting to update.
        /// </param>
        /// 
        /// <param name="value">
        /// The ring number on which to answer the channel.
        /// </param>
        ///
        [OperationContract(Name = "ConfigureAnswerRings")]
        void ConfigureAnswerRings(Int32 channel, Int32 value);

        /// <summary>
        /// This method updates the ring count for a specified channel
        /// </summary>
        /// 
        /// <param name="channel">
        /// The channel to configure the ring count.
        /// </param>
        /// 
        /// <param name="value">
        /// The ring count for the specified channel.
        /// </param>
        [OperationContract(Name = "ConfigureDialTimeout")]
        void ConfigureDialTimeout(Int32 channel, Int32 value);

        /// <summary>
        /// This method updates the enabled status of the specified channel.
        /// </summary>
        /// 
        /// <param name="channel">
        /// The channel to update.
        /// </param>
        /// 
        /// <param name="value">
        /// True to enable the channel, false to disable the channel.
        /// </param>
        [OperationContract]
        void ConfigureEnableChan(Int32 channel, Boolean value);

        /// <summary>
        /// This method updates the header type for the specified channel.
        /// </summary>
        /// 
        /// <param name="channel">
        /// The channel to update.
        /// </param>
        /// 
        /// <param name="value">
        /// The header type for the specified channel.
        /// </param>
        /// 
        /// <param name="customHeader">
        /// Custom header string, the value can set as NULL if not in use.
        /// </param>
        [OperationContract]
        void ConfigureHeaderStyle(Int32 channel, String value, String customHeader);

        /// <summary>
        /// This method updates the local number for the specified channel.
        /// </summary>
        /// 
        /// <param name="channel">
        /// The channel to update.
        /// </param>
        /// 
        /// <param name="value">
        /// The new local fax number to be assigned to the channel.
        /// </param>
        [OperationContract]
        void ConfigureLocalID(Int32 channel, String value);

        /// <summary>
        /// This method updates the receive enabled status of the specified channel.
        /// </summary>
        /// 
        /// <param name="channel">
        /// The channel to update.
        /// </param>
        /// 
        /// <param name="value">
        /// True to enable the channel for receiving, false to disable.
        /// </param>
        [OperationContract]
        void ConfigureReceiveEnabled(Int32 channel, Boolean value);

        /// <summary>
        /// This method updates the remote number for the specified channel.
        /// </summary>
        /// 
        /// <param name="channel">
        /// The channel to update.
        /// </param>
        /// 
        /// <param name="value">
        /// The new remote fax number to be assigned to the channel.
        /// </param>
        [OperationContract]
        void ConfigureRemoteID(Int32 channel, String value);

        /// <summary>
        /// This method updates the sending enabled status of the specified channel.
        /// </summary>
        /// 
        /// <param name="channel">
        /// The channel to update.
        /// </param>
        /// 
        /// <param name="value">
        /// True to enable the channel for sending, false to disable.
        /// </param>
        [OperationContract]
        void ConfigureSendEnabled(Int32 channel, Boolean value);

        /// <summary>
        /// This method updates the DTMF tone detection enabled status of the specified channel.
        /// </summary>
        /// 
        /// <param name="channel">
        /// The channel to update.
        /// </param>
        /// 
        /// <param name="value">
        /// True to enable the specifed channel, false to disable it.
        /// </param>
        [OperationContract]
        void ConfigureToneDetectEnabled(Int32 channel, Boolean value);

        /// <summary>
        /// This method updates the DTMF tone detection digit count of the specified channel.
        /// </summary>
        /// 
        /// <param name="channel">
        /// The channel to update.
        /// </param>
        /// 
        /// <param name="value">
        /// The number of DTMF digits to detect.
        /// </param>
        [OperationContract]
        void ConfigureToneDetectDigits(Int32 channel, Int32 value);

        /// <summary>
        /// This methods update the time required to wait before firing the ToneWaitTimeoutEvent
        /// </summary>
        /// 
        /// <param name="channel">
        /// The channel to update.
        /// </param>
        /// 
        /// <param name="value">
        /// Value as milliseconds to wait before firing the event.
        /// </param>
        /// 
        [OperationContract]
        void ConfigureToneWaitTimeout(Int32 channel, Int32 value);


        /// <summary>
        /// This method updates the DTMF Terminator character for the specified channel.
        /// </summary>
        /// 
        /// <param name="channel">
        /// The channel to update.
        /// </param>
        /// 
        /// <param name="value">
        /// The DTMF terminator for the specified channel.
        /// </param>
        [OperationContract(Name = "ConfigureDTMFTerminator")]
        void ConfigureDTMFTerminator(Int32 channel, float value);

        /// <summary>
        /// This method updates the DTMF Terminator character for the specified channel.
        /// </summary>
        /// 
        /// <param name="module">
        /// The module of the channel to update.
        /// </param>
        /// 
        /// <param name="channel">
        /// The channel to update.
        /// </param>
        /// 
        /// <param name="value">
        /// The DTMF terminator for the specified channel.
        /// </param>
        [OperationContract(Name = "ConfigureDTMFTerminatorWithModule")]
        void ConfigureDTMFTerminator(Int32 module, Int32 channel, float value);

        /// <summary>
        /// This method updates the DTMF tone type used for fax detection for the specified channel.
        /// </summary>
        /// 
        /// <param name="channel">
        /// The channel to update.
        /// </param>
        /// 
        /// <param name="value">
        /// The DTMF tone type for the specified channel.
        /// </param>
        [OperationContract]
        void ConfigureDTMFToneType(Int32 channel, String value);

        /// <summary>
        /// This method updates the DTMF tone type used for fax detection for the specified channel.
        /// </summary>
        /// 
        /// <param name="module">
        /// The module of the channel to update.
        /// </param>
        /// 
        /// <param name="channel">
        /// The channel to update.
        /// </param>
        /// 
        /// <param name="value">
        /// The DTMF tone type for the specified channel.
        /// </param>
        [OperationContract(Name = "ConfigureDTMFToneTypeWithModule")]
        void ConfigureDTMFToneType(Int32 module, Int32 channel, String value);

        /// <summary>
        /// This method updates the fax tone sound file used for fax detection for the specified channel.
        /// </summary>
        /// 
        /// <param name="channel">
        /// The channel to update.
        /// </param>
        /// 
        /// <param name="value">
        /// The WAV file for the specified channel.
        /// </param>
        [OperationContract]
        void ConfigureDTMFToneWav(Int32 channel, String value);

        /// <summary>
        /// This method updates the fax tone sound file used for fax detection for the specified channel.
        /// </summary>
        /// 
        /// <param name="module">
        /// The module of the channel to update.
        /// </param>
        /// 
        /// <param name="channel">
        /// The channel to update.
        /// </param>
        /// 
        /// <param name="value">
        /// The WAV file for the specified channel.
        /// </param>
        [OperationContract(Name = "ConfigureDTMFToneWavWithModule")]
        void ConfigureDTMFToneWav(Int32 module, Int32 channel, String value);

        /// <summary>
        /// This method gets the DTMF tone type used for decoding inbound fax tones for the specified channel.
        /// </summary>
        /// 
        /// <param name="module">
        /// The module of the channel to query.
        /// </param>
        /// 
        /// <param name="channel">
        /// The channel to query.
        /// </param>
        [OperationContract]
        String GetDTMFToneType(Int32 module, Int32 channel);

        /// <summary>
        /// This method gets the fax tone wav file used for decoding inbound fax tones for the specified channel.
        /// </summary>
        /// 
        /// <param name="module">
        /// The module of the channel to query.
        /// </param>
        /// 
        /// <param name="channel">
        /// The channel to query.
        /// </param>
        [OperationContract]
        String GetDTMFToneWav(Int32 module, Int32 channel);

        /// <summary>
        /// This method updates the receive format of the specified channel.
        /// </summary>
        /// 
        /// <param name="channel">
        /// The channel to update.
        /// </param>
        /// 
        /// <param name="format">
        /// The receive format for the specified channel.
        /// </param>
        [OperationContract]
        void ConfigureRecvFormat(Int32 channel, FaxReceiveFormats format);

        /// <summary>
        /// This method updates the receive format of the specified channel.
        /// </summary>
        /// 
        /// <param name="module">
        /// The module of the channel to update.
        /// </param>
        /// 
        /// <param name="channel">
        /// The channel to update.
        /// </param>
        /// 
        /// <param name="format">
        /// The receive format for the specified channel.
        /// </param>
        [OperationContract(Name = "ConfigureRecvFormatWithModule")]
        void ConfigureRecvFormat(Int32 module, Int32 channel, FaxReceiveFormats format);

        /// <summary>
        /// This method gets the receive format of the specified channel.
        /// </summary>
        /// 
        /// <param name="module">
        /// The module of the channel to query.
        /// </param>
        /// 
        /// <param name="channel">
        /// The channel to query.
        /// </param>
        [OperationContract]
        String GetRecvFormat(Int32 module, Int32 channel);

        /// <summary>
        /// This method gets whether the specified channel is answering a faxmodem call.
        /// </summary>
        /// 
        /// <param name="module">
        /// The module of the channel to query.
        /// </param>
        /// 
        /// <param name="channel">
        /// The channel to query.
        /// </param>
        [OperationContract]
        Boolean GetChanIsActive(Int32 module, Int32 channel);

        /// <summary>
        /// This method gets the started status of WelsaRixServer.
        /// 
        /// Determines whether WelsaRixServer library is loaded.
        /// </summary>
        [OperationContract]
        Boolean GetFSIsStarted();

        /// <summary>
        /// This method gets whether the specified channel is enabled.
        /// </summary>
        /// 
        /// <param name="module">
        /// The module of the channel to query.
        /// </param>
        /// 
        /// <param name="channel">
        /// The channel to query.
        /// </param>
        [OperationContract]
        Boolean IsChannelEnabled(Int32 module, Int32 channel);

        /// <summary>
        /// This method gets whether the specified channel has send enabled.
        /// </summary>
        /// 
        /// <param name="module">
        /// The module of the channel to query.
        /// </param>
        /// 
        /// <param name="channel">
        /// The channel to query.
        /// </param>
        [OperationContract]
        Boolean IsChannelSendEnabled(Int32 module, Int32 channel);

        /// <summary>
        /// This method gets whether the specified channel has receive enabled.
        /// </summary>
        /// 
        /// <param name="module">
        /// The module of the channel to query.
        /// </param>
        /// 
        /// <param name="channel">
        /// The channel to query.
        /// </param>
        [OperationContract]
        Boolean IsChannelReceiveEnabled(Int32 module, Int32 channel);

        /// <summary>
        /// This method gets the path to the WelsaRixServer driver.
        /// </summary>
        [OperationContract]
        String GetFSServicePath();

        /// <summary>
        /// This method gets the header type of the specified channel.
        /// </summary>
        /// 
        /// <param name="module">
        /// The module of the channel to query.
        /// </param>
        /// 
        /// <param name="channel">
        /// The channel to query.
        /// </param>
        [OperationContract]
        String GetChanHeaderType(Int32 module, Int32 channel);

        /// <summary>
        /// This method gets the local id of the specified channel.
        /// </summary>
        /// 
        /// <param name="module">
        /// The module of the channel to query.
        /// </param>
        /// 
        /// <param name="channel">
        /// The channel to query.
        /// </param>
        [OperationContract]
        String GetChanLocalID(Int32 module, Int32 channel);

        /// <summary>
        /// This method gets the remote id of the specified channel.
        /// </summary>
        /// 
        /// <param name="module">
        /// The module of the channel to query.
        /// </param>
        /// 
        /// <param name="channel">
        /// The channel to query.
        /// </param>
        [OperationContract]
        String GetChanRemoteID(Int32 module, Int32 channel);

        /// <summary>
        /// This method gets the path to the WelsaRixServer configuration file.
        /// </summary>
        [OperationContract]
        String GetFSConfigurationPath();

        /// <summary>
        /// This method gets the driver type for WelsaRixServer.
        /// 
        /// Gets which WelsaRixServer driver type is running.
        /// </summary>
        [OperationContract]
        String GetFSDriverType();

        /// <summary>
        /// This method gets the state of the specified channel.
        /// </summary>
        /// 
        /// <param name="module">
        /// The module of the channel to query.
        /// </param>
        /// 
        /// <param name="channel">
        /// The channel to query.
        /// </param>
        [OperationContract]
        String GetChanState(Int32 module, Int32 channel);

        /// <summary>
        /// This method gets the count of the active WelsaRixServer channels.
        /// </summary>
        [OperationContract]
        Int32 GetFSActiveChannel();

        /// <summary>
        /// This method gets the utilization of WelsaRixServer.
        /// </summary>
        [OperationContract]
        Int32 GetFSUtilization();

        /// <summary>
        /// This method gets the DTMF tone detection digit count of the specified channel.
        /// </summary>
        /// 
        /// <param name="module">
        /// The module of the channel to query.
        /// </param>
        /// 
        /// <param name="channel">
        /// The channel to query.
        /// </param>
        [OperationContract]
        Int32 GetChanToneDetectDigits(Int32 module, Int32 channel);

        /// <summary>
        /// This method gets the tone detection enabled status of the specified channel.
        /// </summary>
        /// 
        /// <param name="module">
        /// The module of the channel to query.
        /// </param>
        /// 
        /// <param name="channel">
        /// The channel to query.
        /// </param>
        [OperationContract]
        Boolean GetChanToneDetectEnabled(Int32 module, Int32 channel);

        /// <summary>
        /// This method gets the connection time interval of the specified channel.
        /// </summary>
        /// 
        /// <param name="module">
        /// The module of the channel to query.
        /// </param>
        /// 
        /// <param name="channel">
        /// The channel to query.
        /// </param>
        [OperationContract]
        Int32 GetChanConnectTime(Int32 module, Int32 channel);

        /// <summary>
        /// This method gets the current page of the specified channel.
        /// </summary>
        /// 
        /// <param name="module">
        /// The module of the channel to query.
        /// </param>
        /// 
        /// <param name="channel">
        /// The channel to query.
        /// </param>
        [OperationContract]
        Int32 GetChanCurrentPage(Int32 module, Int32 channel);

        /// <summary>
        /// This method gets the current connection speed of the specified channel, in bits per second.
        /// </summary>
        /// 
        /// <param name="module">
        /// The module of the channel to query.
        /// </param>
        /// 
        /// <param name="channel">
        /// The channel to query.
        /// </param>
        [OperationContract]
        Int32 GetChanConnectSpeed(Int32 module, Int32 channel);

        /// <summary>
        /// This method gets the ring number the specified channel will answer on.
        /// </summary>
        /// 
        /// <param name="module">
        /// The module of the channel to query.
        /// </param>
        /// 
        /// <param name="channel">
        /// The channel to query.
        /// </param>
        [OperationContract]
        Int32 GetChanAnswerRing(Int32 module, Int32 channel);

        /// <summary>
        /// This method gets the ring count for the specified channel.
        /// </summary>
        /// 
        /// <param name="module">
        /// The module of the channel to query.
        /// </param>
        /// 
        /// <param name="channel">
        /// The channel to query.
        /// </param>
        [OperationContract]
        Int32 GetChanDialTimeout(Int32 module, Int32 channel);

        /// <summary>
        /// This method get the time required to wait before firing the ToneWaitTimeoutEvent
        /// </summary>
        /// 
        /// <param name="module">
        /// The module of the channel to query.
        /// </param>
        /// 
        /// <param name="channel">
        /// The channel to query.
        /// </param>
        [OperationContract]
        Int32 GetChannelToneWaitTimeout(Int32 module, Int32 channel);

        /// <summary>
        /// This method gets the number of channels to configure.
        /// </summary>
        [OperationContract(Name = "GetChannelCountWithModule")]
        Int32 GetChannelCount(Int32 module);

        /// <summary>
        /// This method gets the number of channels to configure.
        /// </summary>
        [OperationContract]
        System.Collections.ArrayList GetChannelCount();

        /// <summary>
        /// This method gets the number of modules for WelsaRixServer.
        /// </summary>
        [OperationContract]
        System.Collections.ArrayList GetModuleCount();

        /// <summary>
        /// This method gets the IP address of the computer WelsaRixServer is running on.
        /// </summary>
        [OperationContract]
        String GetFSIPAddress();

        /// <summary>
        /// This method gets the Ipv6 address of the computer WelsaRixServer is running on.
        /// </summary>
        [OperationContract]
        String GetFSIPv6Address();

        /// <summary>
        /// This method gets the name of the computer WelsaRixServer is running on.
        /// </summary>
        [OperationContract]
        String GetFSServerName();

        /// <summary>
        /// This method gets the fax server key
        /// </summary>
        [OperationContract]
        String GetFSPLKCode();

        /// <summary>
        /// This method cancels the specified fax transmission.
        /// </summary>
        /// 
        /// <param name="channel">
        /// The channel to cancel a fax transmission on.
        /// </param>
        [OperationContract]
        String CancelFax(Int32 channel);

        /// <summary>
        /// This method reads a STU file, created with the EFaxClient
        /// </summary>
        /// 
        /// <param name="file">
        /// The STU file location
        /// </param>
        [OperationContract]
        void GetFaxJob(String file);

        /// <summary>
        /// This method submits a fax file to WelsaRixServer for sending.
        /// </summary>
        /// 
        /// <param name="ID">
        /// The task ID
        /// </param>
        /// 
        /// <param name="faxNumber">
        /// The fax number of the recipient.
        /// </param>
        /// 
        /// <param name="fileID">
        /// The location of the TIFF.
        /// </param>
        /// 
        /// <param name="faxChannel">
        /// The channel to send the fax.
        /// </param>
        /// 
        /// <param name="localId">
        /// The local id to use for this fax.
        /// </param>
        /// 
        /// <param name="resolution">
        /// The resolution of the fax file.
        /// </param>
        [OperationContract(Name = "Send fax with specific channel")]
        String SendFax(String ID, String faxNumber, String fileID, Int32 faxChannel, String localId, Object resolution);

        /// <summary>
        /// This method submits a fax file to WelsaRixServer for sending.
        /// </summary>
        /// 
        /// <param name="ID">
        /// The task ID
        /// </param>
        /// 
        /// <param name="faxNumber">
        /// The fax number of the recipient.
        /// </param>
        /// 
        /// <param name="fileID">
        /// The location of the TIFF.
        /// </param>
        /// 
        /// <param name="faxChannel">
        /// The channel to send the fax.
        /// </param>
        /// 
        /// <param name="localId">
        /// The local id to use for this fax.
        /// </param>
        /// 
        /// <param name="localCallerId">
        /// The local caller id to use for this fax.
        /// </param>
        /// 
        /// <param name="resolution">
        /// The resolution of the fax file.
        /// </param>
        [OperationContract(Name = "Send fax with specific channel and local caller ID")]
        String SendFax(String ID, String faxNumber, String fileID, Int32 faxChannel, String localId, String localCallerId, Object resolution);

        /// <summary>
        /// This method submits a fax file to WelsaRixServer for sending.
        /// 
        /// Sends starting on specified page(smart resume)
        /// </summary>
        /// 
        /// <param name="ID">
        /// The task ID
        /// </param>
        /// 
        /// <param name="faxNumber">
        /// The fax number of the recipient.
        /// </param>
        /// 
        /// <param name="fileID">
        /// The location of the TIFF.
        /// </param>
        /// 
        /// <param name="faxChannel">
        /// The channel to send the fax.
        /// </param>
        /// 
        /// <param name="localId">
        /// The local id to use for this fax.
        /// </param>
        /// 
        /// <param name="localCallerId">
        /// The local caller id to use for this fax.
        /// </param>
        /// 
        /// <param name="resolution">
        /// The resolution of the fax file.
        /// </param>
        /// 
        /// <param name="headerString">
        /// The header to use for this fax.
        /// </param>
        /// 
        /// <param name="recipientName">
        /// The name of the recipient.
        /// </param>
        /// 
        /// <param name="startPage">
        /// The page to start sending on.
        /// 
        /// NOTE: This parameter is for doing a smart-resume, starting the file at a higher page range.
        /// </param>
        /// 
        /// <param name="timeZone">
        /// The time zone to use for this fax.
        /// </param>
        [OperationContract(Name = "Send fax with specific channel, local caller ID and start page(smart resume)")]
        String SendFax(String ID, String faxNumber, String fileID, Int32 faxChannel, String localId, String localCallerId, Object resolution, String headerString, String recipientName, Int32 startPage, Int32 timeZone);

        /// <summary>
        /// This method submits a fax file to WelsaRixServer for sending.
        /// </summary>
        /// 
        /// <param name="ID">
        /// The task ID
        /// </param>
        /// 
        /// <param name="faxNumber">
        /// The fax number of the recipient.
        /// </param>
        /// 
        /// <param name="fileID">
        /// The location of the TIFF.
        /// </param>
        /// 
        /// <param name="faxChannel">
        /// The channel to send the fax.
        /// </param>
        /// 
        /// <param name="localId">
        /// The local id to use for this fax.
        /// </param>
        /// 
        /// <param name="localCallerId">
        /// The local caller id to use for this fax.
        /// </param>
        /// 
        /// <param name="resolution">
        /// The resolution of the fax file.
        /// </param>
        /// 
        /// <param name="headerString">
        /// The header to use for this fax.
        /// </param>
        /// 
        /// <param name="recipientName">
        /// The name of the recipient.
        /// </param>
        [OperationContract(Name = "Send fax with specific channel, local caller ID, and recipient name")]
        String SendFax(String ID, String faxNumber, String fileID, Int32 faxChannel, String localId, String localCallerId, Object resolution, String headerString, String recipientName);

        /// <summary>
        /// This method submits a fax file to WelsaRixServer for sending.
        /// </summary>
        /// 
        /// <param name="ID">
        /// The task ID
        /// </param>
        /// 
        /// <param name="faxNumber">
        /// The fax number of the recipient.
        /// </param>
        /// 
        /// <param name="fileID">
        /// The location of the TIFF.
        /// </param>
        /// 
        /// <param name="localID">
        /// The local id to use for this fax.
        /// </param>
        /// 
        /// <param name="resolution">
        /// The resolution of the fax file.
        /// </param>
        [OperationContract(Name = "Send fax without specific channel")]
        String SendFax(String ID, String faxNumber, String fileID, String localID, Object resolution);

        /// <summary>
        /// This method saves all the WelsaRixServer settings.
        /// </summary>
        [OperationContract]
        void FaxServerCommit();

        /// <summary>
        /// This method updates the WelsaRixServer settings.
        /// </summary>
        [OperationContract]
        void FaxServerUpdate();

        /// <summary>
        /// This method stops WelsaRixServer.
        /// </summary>
        [OperationContract]
        void StopFaxServer();

        /// <summary>
        /// This method starts WelsaRixServer
        /// </summary>
        [OperationContract]
        void StartFaxServer();

        /// <summary>
        /// This method starts with user info
        /// </summary>
        [OperationContract(Name = "EtherFax Startup")]
        void StartFaxServer(String address, String account, String user, String password);

        /// <summary>
        /// Debugging Test, send fax
        /// </summary>
        String SendFaxDebug(String fax, String tiff, Int32 channel, Object resolution);

        /// <summary>
        /// Debugging Test, send fax wait
        /// </summary>
        String SendFaxDebug(String fax, String tiff, Int32 channel, Object resolution, Boolean wait);

        /// <summary>
        /// Debugging Test, send fax wait
        /// </summary>
        String SendFaxDebug(String fax, String tiff, Int32 channel, Object resolution, Boolean wait, String callerID, String CSI);

        /// <summary>
        /// Debugging Test, send fax wait
        /// </summary>
        String SendFaxDebug(String fax, String tiff, Int32 channel, Object resolution, Boolean wait, String callerID, String CSI, String senderName, String recipientName);
    }

    /// <summary>
    /// This enumeration defines the desired log level.
    /// </summary>
    /// 
    public enum Enums : int
    {
        /// <summary>
        /// Members carry no explicit values, so each one's number is its position: DEBUG is 0,
        /// ERROR 1, FATAL 2, WARN 3 and ALL 4. Inserting, removing or reordering a member renumbers
        /// every member after it, which changes the meaning of any integer already stored or
        /// exchanged for these levels. DEBUG is also default(Enums), so a field or array element of
        /// this type that is never assigned reads as DEBUG.
        /// </summary>
        DEBUG,
        /// <summary>
        /// ERROR is 1 only because it is second in the list. Comparisons such as level &gt;
        /// Enums.ERROR follow this declaration order and not any severity order, so they treat WARN
        /// (3) as higher than FATAL (2).
        /// </summary>
        ERROR,
        /// <summary>
        /// FATAL is 2. Casting an integer to Enums never throws, even for a value such as 7 with no
        /// member. Enum.IsDefined(typeof(Enums), value) is the check that rejects such a value
        /// before it is used as a level.
        /// </summary>
        FATAL,
        /// <summary>
        /// WARN is 3, the last of the specific levels. Because the type has no Flags attribute, the
        /// values are not bit masks. DEBUG | ERROR | FATAL gives 0 | 1 | 2 = 3, which is WARN, so
        /// combining members with | does not build a set of levels.
        /// </summary>
        WARN,
        /// <summary>
        /// ALL is 4, the highest value, and is a single level of its own rather than a combination
        /// of the others. Code that checks for ALL has to compare against this member directly,
        /// because no combination of the members above equals 4.
        /// </summary>
        ALL
    }
}

namespace X100GFlashDongle_1
{
    /// <summary>
    /// Enumerates the different status codes that can be communicated by an Axivity device.
    /// </summary>
    internal enum StatusCodes
    {
        /// <summary>
        /// No status type.
        /// </summary>
        StatusCodeNone,

        /// <summary>
        /// Valid capture file received.
        /// </summary>
        StatusCodeValidCaptureFile,

        /// <summary>
        /// Invalid capture file received.
        /// </summary>
        StatusCodeInvalidCaptureFile,

        /// <summary>
        /// The capture file is being checked.
        /// </summary>
        StatusCodeCheckingCaptureFile,

        /// <summary>
        /// Performing an accelerometry capture.
        /// </summary>
        StatusCodePerformingCapture,

        /// <summary>
        /// Transferring a new capture file.
        /// </summary>
        StatusCodePerformingDownload,

        /// <summary>
        /// Waiting for handshake.
        /// </summary>
        StatusCodeWaitingForHandshake,

        /// <summary>
        /// Performing manufacturing self test.
        /// </summary>
        StatusCodePerformingMfgSelfTest,

        /// <summary>
        /// Disconnecting an Axivity device for an unknown reason.
        /// </summary>
        StatusCodeDisconnectingForUnknownReason = 127,

        /// <summary>
        /// Disconnecting an Axivity device for a timeout during capture activity.
        /// </summary>
        StatusCodeDisconnectingForActivityTimeout,

        /// <summary>
        /// Disconnecting an Axivity device as requested.
        /// </summary>
        StatusCodeDisconnectingAsRequested,

        /// <summary>
        /// Disconnecting an Axivity device for a handshake timeout.
        /// </summary>
        StatusCodeDisconnectingForHandshakeTimeout,

        /// <summary>
        /// Disconnecting an Axivity device before jumping to the Bootloader.
        /// </summary>
        StatusCodeDisconnectingForJumpingToBootloader,

        /// <summary>
        /// Stopping a download as requested.
        /// </summary>
        StatusCodeStoppingDownloadAsRequested = 192,

        /// <summary>
        /// Stopping a download as data transfer has completed.
        /// </summary>
        StatusCodeStoppingDownloadAsTransferIsComplete,

        /// <summary>
        /// Stopping a download due to a timeout.
        /// </summary>
        StatusCodeStoppingDownloadAsTimeoutOccurred
    }
}

// Stand-in for the types of the SKCLNET licence-file library that LicenseServiceBase names
// (the vendor library is not available); only the members the project uses.

namespace SKCLNET
{
    /// <summary>
    /// Number of a numeric variable in the licence file. The project casts its own numbers to it.
    /// </summary>
    public enum SKGETVARNUM
    {
    }

    /// <summary>
    /// Kind of licence file.
    /// </summary>
    public enum SKLFTYPES
    {
        /// <summary>Warn when the licence file is not valid.</summary>
        LFT_WARN
    }

    /// <summary>
    /// Kind of semaphore used to count users of the licence file.
    /// </summary>
    public enum SKSEMTYPES
    {
        /// <summary>No semaphores.</summary>
        SK_SEM_DISABLED
    }
}

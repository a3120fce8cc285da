namespace SybeRex
{
    /// <summary>
    /// ModBus MAP definition class
    /// <para>0-99 polite circular area   400.001    </para>
    /// <para>100-199 flags                 400.101  </para>
    /// <para>200-264  file cmd/rd array size int    400.201 </para>
    /// <para>265-344  string start filename         400.266 </para>
    /// <para>345-376  file rd filename              400.346 </para>
    /// <para>378-410  file filename                 400.378 </para>
    /// <para>413-429  end of file message           400.413 </para>
    /// <para>430-476  block rd name                 400.431 </para>
    /// <para>477-509  block rd id                   400.478 </para>
    /// <para>510-536  block rd pressure target      400.510 </para>
    /// <para>541-605  block rd first array          400.542 </para>
    /// <para>605-669  block rd secund array         400.606 </para>
    /// <para>669-701  block rd for rest of array    400.670 </para>
    /// </summary>
    public class ConfigMAP
    {
        /// <summary>
        /// Holds no data; the register layout lives only in the summary.
        /// </summary>
        public ConfigMAP()
        {
            
        }
    }
}

// Stand-in for DSCommunicator, the device library that reads a save header off a cartridge; it
// can't be had here. It holds only the header fields that DSSaveEditor reads, set by the caller.
namespace DSCommunicator
{
    public class SFM_SaveHeader
    {
        public SFM_Header Header = new SFM_Header();
    }

    public class SFM_Header
    {
        public byte[] gamecode;
        public uint eepromSize;
        public uint eepromType;
    }
}

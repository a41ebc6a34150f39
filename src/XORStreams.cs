/*
 * Shared static byte arrays, one per name, several paired with RD_ and WR_ prefixed counterparts
 * and some split into Rev1 and Rev2. None has an initializer, so each field is null until some
 * code assigns it, and every reader must cope with that.
 */
namespace DSSaveEditor
{
    internal class XORStreams {
        public static byte[] EC6_XORStream_Rev1;
        public static byte[] RD_EC6_XORStream_Rev1;
        public static byte[] WR_EC6_XORStream_Rev1;
        public static byte[] EC6_XORStream_Rev2;
        public static byte[] EGD_XORStream_Rev1;
        public static byte[] RD_EGD_XORStream_Rev1;
        public static byte[] WR_EGD_XORStream_Rev1;
        public static byte[] EGD_XORStream_Rev2;
        public static byte[] RD_EGD_XORStream_Rev2;
        public static byte[] WR_EGD_XORStream_Rev2;
        public static byte[] EKJ_XORStream;
        public static byte[] RD_EKJ_XORStream;
        public static byte[] WR_EKJ_XORStream;
        public static byte[] EK2_XORStream;
        public static byte[] RD_EK2_XORStream;
        public static byte[] WR_EK2_XORStream;
        public static byte[] ECLA_XOR_Stream;
        public static byte[] ECRA_XORStream;
    }
}

/*
 * Groups the raw byte sections of one encoded instruction, prefix through immediate.
 */
namespace CISBA {
    public class InstFormat {

        private byte[] prefix;
        private byte[] opcode;

        private byte modRM;
        private byte SIB;

        private byte[] disp;
        private byte[] imm;
    }
}

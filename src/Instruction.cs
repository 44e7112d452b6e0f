/*
 * Records one instruction entry: opcode bytes, mnemonic and operand and argument type arrays,
 * readable only through getters.
 */
namespace CISBA {
    public class Instruction {
        private byte[] opcode;
        private string mnemonic;
        private OperandType[] opType;
        private ArgumentType[] argType;

        /// <summary>
        /// Returns the stored array itself, so a caller that edits it changes this entry.
        /// </summary>
        public byte[] Opcode {
            get { return opcode; }
        }
        public string Mnemonic {
            get { return mnemonic; }
        }
        public OperandType[] OpType {
            get { return opType; }
        }
        public ArgumentType[] ArgType {
            get { return argType; }
        }

        /// <summary>
        /// Empty arrays and string rather than null, so readers see length zero.
        /// </summary>
        public Instruction() {
            opcode = new byte[] { };
            mnemonic = "";
            opType = new OperandType[] { };
            argType = new ArgumentType[] { };
        }

        /// <summary>
        /// Stores the given references directly, without copying or null checks.
        /// </summary>
        public Instruction(byte[] b_opcode, string s_mnemonic, OperandType[] s_opType, ArgumentType[] s_argType) {
            opcode = b_opcode;
            mnemonic = s_mnemonic;
            opType = s_opType;
            argType = s_argType;
        }
    }
}

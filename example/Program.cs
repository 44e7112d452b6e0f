/*
 * Lists the encodings of an InstructionSet as tab-separated lines. When a first argument is given,
 * only rows whose mnemonic equals it are printed, and a notice is printed if none match.
 */
using System;

namespace CISBA {
    public class Program {
        public static void Main(string[] args) {
            InstructionSet set = new InstructionSet();
            // names[c] labels categories[c], so both arrays must keep the same order.
            string[] names = { "Prefixes", "Integer", "FPU", "MMX", "System" };
            Instruction[][][] categories = { set.Prefixes, set.Integer, set.FPU, set.MMX, set.System };
            bool found = false;
            for (int c = 0; c < categories.Length; c++) {
                foreach (Instruction[] mnemonic in categories[c]) {
                    foreach (Instruction instruction in mnemonic) {
                        // Without arguments no row is skipped.
                        if (args.Length > 0 && instruction.Mnemonic != args[0]) {
                            continue;
                        }
                        found = true;
                        // Opcode bytes print hyphen-separated, so {0xF3, 0xA4} prints as F3-A4.
                        Console.WriteLine(string.Join("\t", names[c], BitConverter.ToString(instruction.Opcode),
                            instruction.Mnemonic, string.Join(",", instruction.OpType), string.Join(",", instruction.ArgType)));
                    }
                }
            }
            if (args.Length > 0 && !found) {
                Console.WriteLine("no encodings known for " + args[0]);
            }
        }
    }
}

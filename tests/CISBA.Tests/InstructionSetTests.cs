/*
 * Pins the fixed layout of InstructionSet: the size of each category, and chosen rows at fixed
 * positions with their mnemonic and opcode bytes. It also checks how the Instruction constructors
 * treat the arrays they are given. Positions are asserted directly, so inserting or reordering a
 * group or row in any category breaks these tests.
 */
using Xunit;

namespace CISBA {
    public class InstructionSetTests {

        [Fact]
        public void CategoriesHoldMnemonicsAtTheirFixedPositions() {
            InstructionSet set = new InstructionSet();

            // Each category is an array of mnemonic groups, so these are group counts, not row
            // counts.
            Assert.Equal(10, set.Prefixes.Length);
            Assert.Equal(123, set.Integer.Length);
            Assert.Equal(90, set.FPU.Length);
            Assert.Equal(47, set.MMX.Length);
            Assert.Equal(25, set.System.Length);

            Assert.Equal("LOCK", set.Prefixes[0][0].Mnemonic);
            Assert.Equal(new byte[] { 0xF0 }, set.Prefixes[0][0].Opcode);
            // Prefixed rows store the prefix byte first, followed by the instruction's own opcode.
            Assert.Equal("REP MOVS", set.Prefixes[1][3].Mnemonic);
            Assert.Equal(new byte[] { 0xF3, 0xA4 }, set.Prefixes[1][3].Opcode);
            Assert.Equal("ADD", set.Integer[21][0].Mnemonic);
            Assert.Equal(new byte[] { 0x04 }, set.Integer[21][0].Opcode);
            Assert.Equal("AAM", set.Integer[37][0].Mnemonic);
            Assert.Equal(new byte[] { 0xD4, 0x0A }, set.Integer[37][0].Opcode);
            Assert.Equal("AND", set.Integer[39][0].Mnemonic);
            Assert.Equal(new byte[] { 0x24 }, set.Integer[39][0].Opcode);
            Assert.Equal("ARPL", set.System[11][0].Mnemonic);
            Assert.Equal(new byte[] { 0x63 }, set.System[11][0].Opcode);

            // FPU and MMX have their groups in place, but every one of them is still empty.
            Assert.All(set.FPU, Assert.Empty);
            Assert.All(set.MMX, Assert.Empty);
        }

        [Fact]
        public void InstructionHoldsTheGivenArraysOrEmptyOnes() {
            byte[] opcode = { 0x63 };
            OperandType[] opType = { OperandType.r };
            ArgumentType[] argType = { ArgumentType.rm16, ArgumentType.r16 };
            Instruction given = new Instruction(opcode, "ARPL", opType, argType);
            // Same checks reference identity, so the constructor must keep the caller's arrays
            // rather than copies.
            Assert.Same(opcode, given.Opcode);
            Assert.Equal("ARPL", given.Mnemonic);
            Assert.Same(opType, given.OpType);
            Assert.Same(argType, given.ArgType);

            Instruction empty = new Instruction();
            Assert.Empty(empty.Opcode);
            Assert.Equal("", empty.Mnemonic);
            Assert.Empty(empty.OpType);
            Assert.Empty(empty.ArgType);
        }

        [Fact]
        public void RowsWithTheSameBytesDifferInOperandAndArgumentTypes() {
            Instruction[] add = new InstructionSet().Integer[21];
            // These two ADD rows share their opcode bytes, so only OpType and ArgType tell them
            // apart.
            Assert.Equal(add[1].Opcode, add[2].Opcode);
            Assert.NotEqual(add[1].OpType, add[2].OpType);
            Assert.NotEqual(add[1].ArgType, add[2].ArgType);
        }

        [Fact]
        public void RowsCarryTheirOwnPrefixAndArgumentKinds() {
            InstructionSet set = new InstructionSet();
            foreach (Instruction row in set.Prefixes[1]) {
                // Only rows whose mnemonic starts with "REPNE " expect 0xF2; every other row in
                // this group expects 0xF3.
                byte prefix = row.Mnemonic.StartsWith("REPNE ") ? (byte)0xF2 : (byte)0xF3;
                Assert.Equal(prefix, row.Opcode[0]);
            }
            // Groups 21, 22 and 39 must share one row order, which is checked at positions 7 and
            // 9.
            foreach (Instruction[] rows in new[] { set.Integer[21], set.Integer[22], set.Integer[39] }) {
                Assert.Equal(new[] { ArgumentType.rm32, ArgumentType.imm8 }, rows[7].ArgType);
                Assert.Equal(new[] { ArgumentType.rm16, ArgumentType.r16 }, rows[9].ArgType);
            }
        }
    }
}

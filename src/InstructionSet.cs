/*
 * Builds a fixed table of x86 instruction encodings and hands it out in five categories: prefixes,
 * integer, FPU, MMX and system. Each mnemonic or prefix has its own Instruction array, filled by a
 * field initializer. Every row pairs its opcode bytes and a display name with an OperandType list
 * and an ArgumentType list. The constructor then gathers those arrays, in declaration order, into
 * one jagged array per category, and five get-only properties return those jagged arrays. The
 * class writes nothing after construction and does no matching; callers walk the category arrays
 * themselves.
 */
using System;

namespace CISBA
{
	/// <summary>
	/// All fields are instance fields, so each new InstructionSet allocates its own Instruction
	/// objects for every row below, and two instances share no arrays.
	/// </summary>
	public class InstructionSet
	{
		/// <summary>
		/// These category arrays stay null until the constructor body runs. The group initializers
		/// below run first, in textual order, so every group array exists by the time it is placed
		/// here. The outer index picks a mnemonic group and the inner index picks a row inside that
		/// group.
		/// </summary>
		private Instruction[][] prefixes;
		/// <summary>
		/// Holds 123 groups, from MOV at index 0 to CPUID at index 122. A group's index is its
		/// position in the constructor's list, not a value stored in any row.
		/// </summary>
		private Instruction[][] integer;
		private Instruction[][] fpu;
		private Instruction[][] mmx;
		private Instruction[][] system;
		
		#region Prefixes

		/// <summary>
		/// The one row is a single byte with an OperandType array and an ArgumentType array that
		/// each hold one none entry, not zero-length arrays. Code that asks whether a row takes
		/// operands must test for none rather than for Length == 0. The same holds for the AAA,
		/// AAS, AAM and AAD rows and for the REP LODS rows.
		/// </summary>
		private Instruction[] LOCK = new Instruction[] { new Instruction(new byte[] { 0xF0 }, "LOCK", new OperandType[] { OperandType.none }, new ArgumentType[] { ArgumentType.none}) };
		/// <summary>
		/// Each REP row stores the 0xF3 prefix byte, or 0xF2 for REPNE, followed by the string opcode, so every
		/// encoding here is two bytes long. A matcher must compare the full array, not just the
		/// first byte. Like the integer rows, 0x6D, 0xA5, 0xAD, 0xAB, 0xA7 and 0xAF each appear
		/// once per operand size with the same bytes. Only the ArgumentType array separates them.
		/// </summary>
		private Instruction[] REP = new Instruction[]
			{
			new Instruction(new byte[] { 0xF3, 0x6C }, "REP INS", new OperandType[] { OperandType.none }, new ArgumentType[] { ArgumentType.rm8 }),
			new Instruction(new byte[] { 0xF3, 0x6D }, "REP INS", new OperandType[] { OperandType.none }, new ArgumentType[] { ArgumentType.rm16 }),
			new Instruction(new byte[] { 0xF3, 0x6D }, "REP INS", new OperandType[] { OperandType.none }, new ArgumentType[] { ArgumentType.rm32 }),
			new Instruction(new byte[] { 0xF3, 0xA4 }, "REP MOVS", new OperandType[] { OperandType.none }, new ArgumentType[] { ArgumentType.m8, ArgumentType.m8}),
			new Instruction(new byte[] { 0xF3, 0xA5 }, "REP MOVS", new OperandType[] { OperandType.none }, new ArgumentType[] { ArgumentType.m16, ArgumentType.m16}),
			new Instruction(new byte[] { 0xF3, 0xA5 }, "REP MOVS", new OperandType[] { OperandType.none }, new ArgumentType[] { ArgumentType.m32, ArgumentType.m32}),
			new Instruction(new byte[] { 0xF3, 0x6E }, "REP OUTS", new OperandType[] { OperandType.none }, new ArgumentType[] { ArgumentType.rm8 }),
			new Instruction(new byte[] { 0xF3, 0x6F }, "REP OUTS", new OperandType[] { OperandType.none }, new ArgumentType[] { ArgumentType.rm16 }),
			new Instruction(new byte[] { 0xF3, 0x6F }, "REP OUTS", new OperandType[] { OperandType.none }, new ArgumentType[] { ArgumentType.rm32 }),
			new Instruction(new byte[] { 0xF3, 0xAC }, "REP LODS AL", new OperandType[] { OperandType.none }, new ArgumentType[] { ArgumentType.none }),
			new Instruction(new byte[] { 0xF3, 0xAD }, "REP LODS AX", new OperandType[] { OperandType.none }, new ArgumentType[] { ArgumentType.none }),
			new Instruction(new byte[] { 0xF3, 0xAD }, "REP LODS EAX", new OperandType[] { OperandType.none }, new ArgumentType[] { ArgumentType.none }),
			new Instruction(new byte[] { 0xF3, 0xAA }, "REP STOS", new OperandType[] { OperandType.none }, new ArgumentType[] { ArgumentType.m8 }),
			new Instruction(new byte[] { 0xF3, 0xAB }, "REP STOS", new OperandType[] { OperandType.none }, new ArgumentType[] { ArgumentType.m16 }),
			new Instruction(new byte[] { 0xF3, 0xAB }, "REP STOS", new OperandType[] { OperandType.none }, new ArgumentType[] { ArgumentType.m32 }),
			new Instruction(new byte[] { 0xF3, 0xA6 }, "REPE CMPS", new OperandType[] { OperandType.none }, new ArgumentType[] { ArgumentType.m8, ArgumentType.m8}),
			new Instruction(new byte[] { 0xF3, 0xA7 }, "REPE CMPS", new OperandType[] { OperandType.none }, new ArgumentType[] { ArgumentType.m16, ArgumentType.m16}),
			new Instruction(new byte[] { 0xF3, 0xA7 }, "REPE CMPS", new OperandType[] { OperandType.none }, new ArgumentType[] { ArgumentType.m32, ArgumentType.m32}),
			new Instruction(new byte[] { 0xF3, 0xAE }, "REPE SCAS", new OperandType[] { OperandType.none }, new ArgumentType[] { ArgumentType.m8 }),
			new Instruction(new byte[] { 0xF3, 0xAF }, "REPE SCAS", new OperandType[] { OperandType.none }, new ArgumentType[] { ArgumentType.m16 }),
			new Instruction(new byte[] { 0xF3, 0xAF }, "REPE SCAS", new OperandType[] { OperandType.none }, new ArgumentType[] { ArgumentType.m32 }),
			new Instruction(new byte[] { 0xF2, 0xA6 }, "REPNE CMPS", new OperandType[] { OperandType.none }, new ArgumentType[] { ArgumentType.m8, ArgumentType.m8 }),
			new Instruction(new byte[] { 0xF2, 0xA7 }, "REPNE CMPS", new OperandType[] { OperandType.none }, new ArgumentType[] { ArgumentType.m16, ArgumentType.m16 }),
			new Instruction(new byte[] { 0xF2, 0xA7 }, "REPNE CMPS", new OperandType[] { OperandType.none }, new ArgumentType[] { ArgumentType.m32, ArgumentType.m32 }),
			new Instruction(new byte[] { 0xF2, 0xAE }, "REPNE SCAS", new OperandType[] { OperandType.none }, new ArgumentType[] { ArgumentType.m8 }),
			new Instruction(new byte[] { 0xF2, 0xAF }, "REPNE SCAS", new OperandType[] { OperandType.none }, new ArgumentType[] { ArgumentType.m16 }),
			new Instruction(new byte[] { 0xF2, 0xAF }, "REPNE SCAS", new OperandType[] { OperandType.none }, new ArgumentType[] { ArgumentType.m32 }),
			};

		/// <summary>
		/// Eight zero-length groups that still fill slots 2 through 9 of Prefixes, after LOCK at 0
		/// and REP at 1. A scan of Prefixes visits them and finds no rows, so only the LOCK and REP
		/// rows can match a prefix byte.
		/// </summary>
		private Instruction[] CSO = new Instruction[] { };
		private Instruction[] SSO = new Instruction[] { };
		private Instruction[] DSO = new Instruction[] { };
		private Instruction[] ESO = new Instruction[] { };
		private Instruction[] FSO = new Instruction[] { };
		private Instruction[] GSO = new Instruction[] { };
		private Instruction[] OSO = new Instruction[] { };
		private Instruction[] ASO = new Instruction[] { };
		#endregion
		
		#region Integer

		#region Data transfer

		/// <summary>
		/// Groups written as new Instruction[] { } still take a slot in their category array. Loops
		/// must therefore allow inner arrays of length zero. Removing one of these fields from the
		/// constructor list would also shift the index of every later group.
		/// </summary>
		private Instruction[] MOV = new Instruction[] { };
		private Instruction[] CMOV = new Instruction[] { };
		private Instruction[] XCHG = new Instruction[] { };
		private Instruction[] BSWAP = new Instruction[] { };
		private Instruction[] XADD = new Instruction[] { };
		private Instruction[] CMPXCHG = new Instruction[] { };
		private Instruction[] CMPXCHG8B = new Instruction[] { };

		#region Stack operations

		/// <summary>
		/// The constructor lists the stack groups right after CMPXCHG8B, so they sit at Integer
		/// indices 7 through 12, from PUSH to POPAD.
		/// </summary>
		private Instruction[] PUSH = new Instruction[] { };
		private Instruction[] POP = new Instruction[] { };
		private Instruction[] PUSHA = new Instruction[] { };
		private Instruction[] POPA = new Instruction[] { };
		private Instruction[] PUSHAD = new Instruction[] { };
		private Instruction[] POPAD = new Instruction[] { };

		#endregion

		/// <summary>
		/// IN through MOVZX take Integer indices 13 through 20, which places ADD at 21 and ADC at
		/// 22.
		/// </summary>
		private Instruction[] IN = new Instruction[] { };
		private Instruction[] OUT = new Instruction[] { };
		private Instruction[] CWD = new Instruction[] { };
		private Instruction[] CDQ = new Instruction[] { };
		private Instruction[] CBW = new Instruction[] { };
		private Instruction[] CWDE = new Instruction[] { };
		private Instruction[] MOVSX = new Instruction[] { };
		private Instruction[] MOVZX = new Instruction[] { };

		#endregion

		#region Binary arithmetic

		/// <summary>
		/// Fourteen rows in three blocks. The first three take an immediate only, with bytes 0x04
		/// and 0x05. The next five use bytes 0x80, 0x81 and 0x83 with d0 plus an immediate type.
		/// The last six take register operands, with bytes 0x00 to 0x03. Bytes 0x05, 0x81, 0x01 and
		/// 0x03 each appear twice, once with a 16-bit and once with a 32-bit argument list. For
		/// example, {0x05} with iw/imm16 and {0x05} with id/imm32 can only be told apart by the
		/// requested operand size.
		/// </summary>
		private Instruction[] ADD = new Instruction[]
		{
			new Instruction(new byte[] { 0x04 }, "ADD", new OperandType[] { OperandType.ib }, new ArgumentType[] { ArgumentType.imm8 }),
			new Instruction(new byte[] { 0x05 }, "ADD", new OperandType[] { OperandType.iw }, new ArgumentType[] { ArgumentType.imm16 }),
			new Instruction(new byte[] { 0x05 }, "ADD", new OperandType[] { OperandType.id }, new ArgumentType[] { ArgumentType.imm32 }),
			new Instruction(new byte[] { 0x80 }, "ADD", new OperandType[] { OperandType.d0, OperandType.ib }, new ArgumentType[] { ArgumentType.rm8, ArgumentType.imm8}),
			new Instruction(new byte[] { 0x81 }, "ADD", new OperandType[] { OperandType.d0, OperandType.iw }, new ArgumentType[] { ArgumentType.rm16, ArgumentType.imm16}),
			new Instruction(new byte[] { 0x81 }, "ADD", new OperandType[] { OperandType.d0, OperandType.id }, new ArgumentType[] { ArgumentType.rm32, ArgumentType.imm32}),
			new Instruction(new byte[] { 0x83 }, "ADD", new OperandType[] { OperandType.d0, OperandType.ib }, new ArgumentType[] { ArgumentType.rm16, ArgumentType.imm8}),
			new Instruction(new byte[] { 0x83 }, "ADD", new OperandType[] { OperandType.d0, OperandType.ib }, new ArgumentType[] { ArgumentType.rm32, ArgumentType.imm8}),
			new Instruction(new byte[] { 0x00 }, "ADD", new OperandType[] { OperandType.r }, new ArgumentType[] { ArgumentType.rm8, ArgumentType.r8}),
			new Instruction(new byte[] { 0x01 }, "ADD", new OperandType[] { OperandType.r }, new ArgumentType[] { ArgumentType.rm16, ArgumentType.r16}),
			new Instruction(new byte[] { 0x01 }, "ADD", new OperandType[] { OperandType.r }, new ArgumentType[] { ArgumentType.rm32, ArgumentType.r32}),
			new Instruction(new byte[] { 0x02 }, "ADD", new OperandType[] { OperandType.r }, new ArgumentType[] { ArgumentType.r8, ArgumentType.rm8}),
			new Instruction(new byte[] { 0x03 }, "ADD", new OperandType[] { OperandType.r }, new ArgumentType[] { ArgumentType.r16, ArgumentType.rm16}),
			new Instruction(new byte[] { 0x03 }, "ADD", new OperandType[] { OperandType.r }, new ArgumentType[] { ArgumentType.r32, ArgumentType.rm32})
		};

		/// <summary>
		/// Same fourteen-row layout as ADD. The 0x80, 0x81 and 0x83 rows reuse ADD's bytes with d2
		/// in place of d0, and the register rows move to 0x10 to 0x13. For example, searching
		/// Integer for the bytes {0x81} finds two rows in ADD, two here and two in AND. Besides the
		/// name, only the first OperandType entry (d0, d2 or d4) and the argument sizes tell them
		/// apart.
		/// </summary>
		private Instruction[] ADC = new Instruction[]
		{
			new Instruction(new byte[] { 0x14 }, "ADC", new OperandType[] { OperandType.ib }, new ArgumentType[] { ArgumentType.imm8 }),
			new Instruction(new byte[] { 0x15 }, "ADC", new OperandType[] { OperandType.iw }, new ArgumentType[] { ArgumentType.imm16 }),
			new Instruction(new byte[] { 0x15 }, "ADC", new OperandType[] { OperandType.id }, new ArgumentType[] { ArgumentType.imm32 }),
			new Instruction(new byte[] { 0x80 }, "ADC", new OperandType[] { OperandType.d2, OperandType.ib }, new ArgumentType[] { ArgumentType.rm8, ArgumentType.imm8}),
			new Instruction(new byte[] { 0x81 }, "ADC", new OperandType[] { OperandType.d2, OperandType.iw }, new ArgumentType[] { ArgumentType.rm16, ArgumentType.imm16}),
			new Instruction(new byte[] { 0x81 }, "ADC", new OperandType[] { OperandType.d2, OperandType.id }, new ArgumentType[] { ArgumentType.rm32, ArgumentType.imm32}),
			new Instruction(new byte[] { 0x83 }, "ADC", new OperandType[] { OperandType.d2, OperandType.ib }, new ArgumentType[] { ArgumentType.rm16, ArgumentType.imm8}),
			new Instruction(new byte[] { 0x83 }, "ADC", new OperandType[] { OperandType.d2, OperandType.ib }, new ArgumentType[] { ArgumentType.rm32, ArgumentType.imm8}),
			new Instruction(new byte[] { 0x10 }, "ADC", new OperandType[] { OperandType.r }, new ArgumentType[] { ArgumentType.rm8, ArgumentType.r8}),
			new Instruction(new byte[] { 0x11 }, "ADC", new OperandType[] { OperandType.r }, new ArgumentType[] { ArgumentType.rm16, ArgumentType.r16}),
			new Instruction(new byte[] { 0x11 }, "ADC", new OperandType[] { OperandType.r }, new ArgumentType[] { ArgumentType.rm32, ArgumentType.r32}),
			new Instruction(new byte[] { 0x12 }, "ADC", new OperandType[] { OperandType.r }, new ArgumentType[] { ArgumentType.r8, ArgumentType.rm8}),
			new Instruction(new byte[] { 0x13 }, "ADC", new OperandType[] { OperandType.r }, new ArgumentType[] { ArgumentType.r16, ArgumentType.rm16}),
			new Instruction(new byte[] { 0x13 }, "ADC", new OperandType[] { OperandType.r }, new ArgumentType[] { ArgumentType.r32, ArgumentType.rm32})
		};

		/// <summary>
		/// Zero-length groups at Integer indices 23 through 32, from SUB to CMP. They keep later
		/// indices stable but contribute no rows.
		/// </summary>
		private Instruction[] SUB = new Instruction[] { };
		private Instruction[] SBB = new Instruction[] { };
		private Instruction[] IMUL = new Instruction[] { };
		private Instruction[] MUL = new Instruction[] { };
		private Instruction[] IDIV = new Instruction[] { };
		private Instruction[] DIV = new Instruction[] { };
		private Instruction[] INC = new Instruction[] { };
		private Instruction[] DEC = new Instruction[] { };
		private Instruction[] NEG = new Instruction[] { };
		private Instruction[] CMP = new Instruction[] { };

		#region Decimal arithmetic

		/// <summary>
		/// DAA and DAS, at indices 33 and 34, hold no rows. The four rows that follow are the only
		/// entries in this subregion.
		/// </summary>
		private Instruction[] DAA = new Instruction[] { };
		private Instruction[] DAS = new Instruction[] { };
		/// <summary>
		/// One single-byte row whose operand and argument lists each hold just none, so the bytes
		/// stored are the whole encoding.
		/// </summary>
		private Instruction[] AAA = new Instruction[] { new Instruction(new byte[] { 0x37 }, "AAA", new OperandType[] { OperandType.none }, new ArgumentType[] { ArgumentType.none }) };
		private Instruction[] AAS = new Instruction[] { new Instruction(new byte[] { 0x3F }, "AAS", new OperandType[] { OperandType.none }, new ArgumentType[] { ArgumentType.none }) };
		/// <summary>
		/// Like the REP rows, the encoding is two bytes and the OperandType array holds only none.
		/// Both bytes therefore belong to the stored opcode, and a matcher has to compare the full
		/// array rather than the first byte.
		/// </summary>
		private Instruction[] AAM = new Instruction[] { new Instruction(new byte[] { 0xD4, 0x0A }, "AAM", new OperandType[] { OperandType.none }, new ArgumentType[] { ArgumentType.none }) };
		/// <summary>
		/// Same two-byte shape as AAM; the two encodings differ only in their first byte, 0xD4
		/// versus 0xD5.
		/// </summary>
		private Instruction[] AAD = new Instruction[] { new Instruction(new byte[] { 0xD5, 0x0A }, "AAD", new OperandType[] { OperandType.none }, new ArgumentType[] { ArgumentType.none }) };

		#endregion
		#endregion

		#region Logical operations

		/// <summary>
		/// Mirrors ADD and ADC row for row. The immediate-only bytes are 0x24 and 0x25, the group
		/// rows use d4 with 0x80, 0x81 and 0x83, and the register rows use 0x20 to 0x23. It sits at
		/// Integer index 39.
		/// </summary>
		private Instruction[] AND = new Instruction[]
		{
			new Instruction(new byte[] { 0x24 }, "AND", new OperandType[] { OperandType.ib }, new ArgumentType[] { ArgumentType.imm8 }),
			new Instruction(new byte[] { 0x25 }, "AND", new OperandType[] { OperandType.iw }, new ArgumentType[] { ArgumentType.imm16 }),
			new Instruction(new byte[] { 0x25 }, "AND", new OperandType[] { OperandType.id }, new ArgumentType[] { ArgumentType.imm32 }),
			new Instruction(new byte[] { 0x80 }, "AND", new OperandType[] { OperandType.d4, OperandType.ib }, new ArgumentType[] { ArgumentType.rm8, ArgumentType.imm8}),
			new Instruction(new byte[] { 0x81 }, "AND", new OperandType[] { OperandType.d4, OperandType.iw }, new ArgumentType[] { ArgumentType.rm16, ArgumentType.imm16}),
			new Instruction(new byte[] { 0x81 }, "AND", new OperandType[] { OperandType.d4, OperandType.id }, new ArgumentType[] { ArgumentType.rm32, ArgumentType.imm32}),
			new Instruction(new byte[] { 0x83 }, "AND", new OperandType[] { OperandType.d4, OperandType.ib }, new ArgumentType[] { ArgumentType.rm16, ArgumentType.imm8}),
			new Instruction(new byte[] { 0x83 }, "AND", new OperandType[] { OperandType.d4, OperandType.ib }, new ArgumentType[] { ArgumentType.rm32, ArgumentType.imm8}),
			new Instruction(new byte[] { 0x20 }, "AND", new OperandType[] { OperandType.r }, new ArgumentType[] { ArgumentType.rm8, ArgumentType.r8}),
			new Instruction(new byte[] { 0x21 }, "AND", new OperandType[] { OperandType.r }, new ArgumentType[] { ArgumentType.rm16, ArgumentType.r16}),
			new Instruction(new byte[] { 0x21 }, "AND", new OperandType[] { OperandType.r }, new ArgumentType[] { ArgumentType.rm32, ArgumentType.r32}),
			new Instruction(new byte[] { 0x22 }, "AND", new OperandType[] { OperandType.r }, new ArgumentType[] { ArgumentType.r8, ArgumentType.rm8}),
			new Instruction(new byte[] { 0x23 }, "AND", new OperandType[] { OperandType.r }, new ArgumentType[] { ArgumentType.r16, ArgumentType.rm16}),
			new Instruction(new byte[] { 0x23 }, "AND", new OperandType[] { OperandType.r }, new ArgumentType[] { ArgumentType.r32, ArgumentType.rm32})
		};

		/// <summary>
		/// Zero-length groups at Integer indices 40 through 60, from OR to TEST.
		/// </summary>
		private Instruction[] OR = new Instruction[] { };
		private Instruction[] XOR = new Instruction[] { };
		private Instruction[] NOT = new Instruction[] { };
		private Instruction[] SAR = new Instruction[] { };
		private Instruction[] SHR = new Instruction[] { };
		private Instruction[] SAL = new Instruction[] { };
		private Instruction[] SHL = new Instruction[] { };
		private Instruction[] SHRD = new Instruction[] { };
		private Instruction[] SHLD = new Instruction[] { };
		private Instruction[] ROR = new Instruction[] { };
		private Instruction[] ROL = new Instruction[] { };
		private Instruction[] RCR = new Instruction[] { };
		private Instruction[] RCL = new Instruction[] { };
		private Instruction[] BT = new Instruction[] { };
		private Instruction[] BTS = new Instruction[] { };
		private Instruction[] BTR = new Instruction[] { };
		private Instruction[] BTC = new Instruction[] { };
		private Instruction[] BSF = new Instruction[] { };
		private Instruction[] BSR = new Instruction[] { };
		private Instruction[] SET = new Instruction[] { };
		private Instruction[] TEST = new Instruction[] { };

		#endregion

		#region Control transfer

		/// <summary>
		/// The control-transfer groups run from JMP at index 61 to BOUND at 68 and hold no rows, so
		/// Integer has no entries for jumps, calls or returns.
		/// </summary>
		private Instruction[] JMP = new Instruction[] { };
		private Instruction[] LOOP = new Instruction[] { };
		private Instruction[] CALL = new Instruction[] { };
		private Instruction[] RET = new Instruction[] { };
		private Instruction[] IRET = new Instruction[] { };
		private Instruction[] INT = new Instruction[] { };
		private Instruction[] INTO = new Instruction[] { };
		private Instruction[] BOUND = new Instruction[] { };

		#region High-level procedure support

		/// <summary>
		/// ENTER and LEAVE follow BOUND at Integer indices 69 and 70; both are empty.
		/// </summary>
		private Instruction[] ENTER = new Instruction[] { };
		private Instruction[] LEAVE = new Instruction[] { };

		#endregion

		#endregion
		
		#region String operations

		/// <summary>
		/// The string groups fill Integer indices 71 through 98 and hold no rows. The only string
		/// opcode bytes in the table are the second bytes of the REP rows, which are reached
		/// through Prefixes and always follow 0xF3 or 0xF2.
		/// </summary>
		private Instruction[] MOVS = new Instruction[] { };
		private Instruction[] MOVSB = new Instruction[] { };
		private Instruction[] MOVSW = new Instruction[] { };
		private Instruction[] MOVSD = new Instruction[] { };
		private Instruction[] CMPS = new Instruction[] { };
		private Instruction[] CMPSB = new Instruction[] { };
		private Instruction[] CMPSW = new Instruction[] { };
		private Instruction[] CMPSD = new Instruction[] { };
		private Instruction[] SCAS = new Instruction[] { };
		private Instruction[] SCASB = new Instruction[] { };
		private Instruction[] SCASW = new Instruction[] { };
		private Instruction[] SCASD = new Instruction[] { };
		private Instruction[] LODS = new Instruction[] { };
		private Instruction[] LODSB = new Instruction[] { };
		private Instruction[] LODSW = new Instruction[] { };
		private Instruction[] LODSD = new Instruction[] { };
		private Instruction[] STOS = new Instruction[] { };
		private Instruction[] STOSB = new Instruction[] { };
		private Instruction[] STOSW = new Instruction[] { };
		private Instruction[] STOSD = new Instruction[] { };
		private Instruction[] INS = new Instruction[] { };
		private Instruction[] INSB = new Instruction[] { };
		private Instruction[] INSW = new Instruction[] { };
		private Instruction[] INSD = new Instruction[] { };
		private Instruction[] OUTS = new Instruction[] { };
		private Instruction[] OUTSB = new Instruction[] { };
		private Instruction[] OUTSW = new Instruction[] { };
		private Instruction[] OUTSD = new Instruction[] { };

		#endregion

		#region Flag control

		/// <summary>
		/// The flag groups start at Integer index 99 with STC and end at 111 with CLI; none has
		/// rows.
		/// </summary>
		private Instruction[] STC = new Instruction[] { };
		private Instruction[] CLC = new Instruction[] { };
		private Instruction[] CMC = new Instruction[] { };
		private Instruction[] CLD = new Instruction[] { };
		private Instruction[] STD = new Instruction[] { };
		private Instruction[] LAHF = new Instruction[] { };
		private Instruction[] SAHF = new Instruction[] { };
		private Instruction[] PUSHF = new Instruction[] { };
		private Instruction[] PUSHFD = new Instruction[] { };
		private Instruction[] POPF = new Instruction[] { };
		private Instruction[] POPFD = new Instruction[] { };
		private Instruction[] STI = new Instruction[] { };
		private Instruction[] CLI = new Instruction[] { };

		#endregion
		
		#region Segment register operations

		/// <summary>
		/// The segment-register load groups take Integer indices 112 through 116 and are empty.
		/// </summary>
		private Instruction[] LDS = new Instruction[] { };
		private Instruction[] LES = new Instruction[] { };
		private Instruction[] LFS = new Instruction[] { };
		private Instruction[] LGS = new Instruction[] { };
		private Instruction[] LSS = new Instruction[] { };

		#endregion

		#region Miscellaneous instructions

		/// <summary>
		/// These close the Integer category, with CPUID last at index 122. A group appended to the
		/// end of the constructor's integer list would therefore get index 123.
		/// </summary>
		private Instruction[] LEA = new Instruction[] { }; 
		private Instruction[] NOP = new Instruction[] { };
		private Instruction[] UD2 = new Instruction[] { };
		private Instruction[] XLAT = new Instruction[] { };
		private Instruction[] XLATB = new Instruction[] { };
		private Instruction[] CPUID = new Instruction[] { };

		#endregion

		#endregion

		#region FPU

		#region Data transfer

		/// <summary>
		/// Every group in the FPU region has zero length. The FPU property therefore returns 90
		/// group slots with no rows, and loops over it run the outer loop but never the inner one.
		/// </summary>
		private Instruction[] FLD = new Instruction[] { };
		private Instruction[] FST = new Instruction[] { };
		private Instruction[] FSTP = new Instruction[] { };
		private Instruction[] FILD = new Instruction[] { };
		private Instruction[] FIST = new Instruction[] { };
		private Instruction[] FBLD = new Instruction[] { };
		private Instruction[] FBSTP = new Instruction[] { };
		private Instruction[] FXCH = new Instruction[] { };
		private Instruction[] FCMOVE = new Instruction[] { };
		private Instruction[] FCMOVNE = new Instruction[] { };
		private Instruction[] FCMOVB = new Instruction[] { };
		private Instruction[] FCMOVBE = new Instruction[] { };
		private Instruction[] FCMOVU = new Instruction[] { };
		private Instruction[] FCMOVNU = new Instruction[] { };

		#endregion

		#region Basic arithmetic

		/// <summary>
		/// FADD takes fpu index 14, after the fourteen data-transfer groups from FLD to FCMOVNU.
		/// </summary>
		private Instruction[] FADD = new Instruction[] { };
		private Instruction[] FADDP = new Instruction[] { };
		private Instruction[] FIADD = new Instruction[] { };
		private Instruction[] FSUB = new Instruction[] { };
		private Instruction[] FSUBP = new Instruction[] { };
		private Instruction[] FISUB = new Instruction[] { };
		private Instruction[] FSUBR = new Instruction[] { };
		private Instruction[] FSUBRP = new Instruction[] { };
		private Instruction[] FISUBR = new Instruction[] { };
		private Instruction[] FMUL = new Instruction[] { };
		private Instruction[] FMULP = new Instruction[] { };
		private Instruction[] FIMUL = new Instruction[] { };
		private Instruction[] FDIV = new Instruction[] { };
		private Instruction[] FDIVP = new Instruction[] { };
		private Instruction[] FIDIV = new Instruction[] { };
		private Instruction[] FDIVR = new Instruction[] { };
		private Instruction[] FDIVRP = new Instruction[] { };
		private Instruction[] FIDIVR = new Instruction[] { };
		private Instruction[] FPREM = new Instruction[] { };
		private Instruction[] FPREM1 = new Instruction[] { };
		private Instruction[] FABS = new Instruction[] { };
		private Instruction[] FCHS = new Instruction[] { };
		private Instruction[] FRNDINT = new Instruction[] { };
		private Instruction[] FSCALE = new Instruction[] { };
		private Instruction[] FSQRT = new Instruction[] { };
		private Instruction[] FXTRACT = new Instruction[] { };

		#endregion

		#region Comparison and classification

		/// <summary>
		/// Comparison groups follow FXTRACT in the fpu list, from FCOM at 40 to FXAM at 53.
		/// </summary>
		private Instruction[] FCOM = new Instruction[] { };
		private Instruction[] FCOMP = new Instruction[] { };
		private Instruction[] FCOMPP = new Instruction[] { };
		private Instruction[] FUCOM = new Instruction[] { };
		private Instruction[] FUCOMP = new Instruction[] { };
		private Instruction[] FUCOMPP = new Instruction[] { };
		private Instruction[] FICOM = new Instruction[] { };
		private Instruction[] FICOMP = new Instruction[] { };
		private Instruction[] FCOMI = new Instruction[] { };
		private Instruction[] FUCOMI = new Instruction[] { };
		private Instruction[] FCOMIP = new Instruction[] { };
		private Instruction[] FUCOMIP = new Instruction[] { };
		private Instruction[] FTST = new Instruction[] { };
		private Instruction[] FXAM = new Instruction[] { };

		#endregion

		#region Transcendental

		private Instruction[] FSIN = new Instruction[] { };
		private Instruction[] FCOS = new Instruction[] { };
		private Instruction[] FSINCOS = new Instruction[] { };
		private Instruction[] FPTAN = new Instruction[] { };
		private Instruction[] FPATAN = new Instruction[] { };
		private Instruction[] F2XM1 = new Instruction[] { };
		private Instruction[] FYL2X = new Instruction[] { };
		private Instruction[] FYL2XP1 = new Instruction[] { };

		#endregion

		#region Load constants

		/// <summary>
		/// The constant-load groups sit at fpu indices 62 through 68, from FLD1 to FLDLG2, just
		/// after the transcendental groups.
		/// </summary>
		private Instruction[] FLD1 = new Instruction[] { };
		private Instruction[] FLDZ = new Instruction[] { };
		private Instruction[] FLDPI = new Instruction[] { };
		private Instruction[] FLDL2E = new Instruction[] { };
		private Instruction[] FLDLN2 = new Instruction[] { };
		private Instruction[] FLDL2T = new Instruction[] { };
		private Instruction[] FLDLG2 = new Instruction[] { };

		#endregion

		#region Miscellaneous instructions

		private Instruction[] FINCSTP = new Instruction[] { };
		private Instruction[] FDECSTP = new Instruction[] { };
		private Instruction[] FFREE = new Instruction[] { };
		private Instruction[] FINIT = new Instruction[] { };
		private Instruction[] FNINIT = new Instruction[] { };
		private Instruction[] FCLEX = new Instruction[] { };
		private Instruction[] FNCLEX = new Instruction[] { };
		private Instruction[] FSTCW = new Instruction[] { };
		private Instruction[] FNSTCW = new Instruction[] { };
		private Instruction[] FLDCW = new Instruction[] { };
		private Instruction[] FSTENV = new Instruction[] { };
		private Instruction[] FNSTENV = new Instruction[] { };
		private Instruction[] FLDENV = new Instruction[] { };
		private Instruction[] FSAVE = new Instruction[] { };
		private Instruction[] FNSAVE = new Instruction[] { };
		private Instruction[] FRSTOR = new Instruction[] { };
		private Instruction[] FSTSW = new Instruction[] { };
		private Instruction[] FNSTSW = new Instruction[] { };
		/// <summary>
		/// WAIT and FWAIT are separate empty groups, so each takes its own fpu slot, at 86 and 87.
		/// </summary>
		private Instruction[] WAIT = new Instruction[] { };
		private Instruction[] FWAIT = new Instruction[] { };
		private Instruction[] FNOP = new Instruction[] { };

		#endregion

		#endregion

		#region MMX

		/// <summary>
		/// All 47 MMX groups, from MOVD at index 0 to EMMS at 46, are empty, so the MMX category
		/// offers no rows.
		/// </summary>
		private Instruction[] MOVD = new Instruction[] { };
		private Instruction[] MOVQ = new Instruction[] { };
		private Instruction[] PACKSSWB = new Instruction[] { };
		private Instruction[] PACKSSDW = new Instruction[] { };
		private Instruction[] PACKUSWB = new Instruction[] { };
		private Instruction[] PUNPCKHBW = new Instruction[] { };
		private Instruction[] PUNPCKHWD = new Instruction[] { };
		private Instruction[] PUNPCKHDQ = new Instruction[] { };
		private Instruction[] PUNPCKLBW = new Instruction[] { };
		private Instruction[] PUNPCKLWD = new Instruction[] { };
		private Instruction[] PUNPCKLDQ = new Instruction[] { };
		private Instruction[] PADDB = new Instruction[] { };
		private Instruction[] PADDW = new Instruction[] { };
		private Instruction[] PADDD = new Instruction[] { };
		private Instruction[] PADDSB = new Instruction[] { };
		private Instruction[] PADDSW = new Instruction[] { };
		private Instruction[] PADDUSB = new Instruction[] { };
		private Instruction[] PADDUSW = new Instruction[] { };
		private Instruction[] PSUBB = new Instruction[] { };
		private Instruction[] PSUBW = new Instruction[] { };
		private Instruction[] PSUBD = new Instruction[] { };
		private Instruction[] PSUBSB = new Instruction[] { };
		private Instruction[] PSUBSW = new Instruction[] { };
		private Instruction[] PSUBUSB = new Instruction[] { };
		private Instruction[] PSUBUSW = new Instruction[] { };
		private Instruction[] PMULHW = new Instruction[] { };
		private Instruction[] PMULLW = new Instruction[] { };
		private Instruction[] PMADDWD = new Instruction[] { };
		private Instruction[] PCMPEQB = new Instruction[] { };
		private Instruction[] PCMPEQW = new Instruction[] { };
		private Instruction[] PCMPEQD = new Instruction[] { };
		private Instruction[] PCMPGTB = new Instruction[] { };
		private Instruction[] PCMPGTW = new Instruction[] { };
		private Instruction[] PCMPGTD = new Instruction[] { };
		private Instruction[] PAND = new Instruction[] { };
		private Instruction[] PANDN = new Instruction[] { };
		private Instruction[] POR = new Instruction[] { };
		private Instruction[] PXOR = new Instruction[] { };
		private Instruction[] PSLLW = new Instruction[] { };
		private Instruction[] PSLLD = new Instruction[] { };
		private Instruction[] PSLLQ = new Instruction[] { };
		private Instruction[] PSRLW = new Instruction[] { };
		private Instruction[] PSRLD = new Instruction[] { };
		private Instruction[] PSRLQ = new Instruction[] { };
		private Instruction[] PSRAW = new Instruction[] { };
		private Instruction[] PSRAD = new Instruction[] { };
		private Instruction[] EMMS = new Instruction[] { };

		#endregion

		#region System

		/// <summary>
		/// The system category has 25 groups. ARPL, at index 11, is the only one with a row.
		/// </summary>
		private Instruction[] LGDT = new Instruction[] { };
		private Instruction[] SGDT = new Instruction[] { };
		private Instruction[] LLDT = new Instruction[] { };
		private Instruction[] SLDT = new Instruction[] { };
		private Instruction[] LTR = new Instruction[] { };
		private Instruction[] STR = new Instruction[] { };
		private Instruction[] LIDT = new Instruction[] { };
		private Instruction[] SIDT = new Instruction[] { };
		private Instruction[] LMSW = new Instruction[] { };
		private Instruction[] SMSW = new Instruction[] { };
		private Instruction[] CLTS = new Instruction[] { };
		/// <summary>
		/// A single row for byte 0x63 with a register operand and arguments rm16, r16. Unlike ADD's
		/// register rows, it has no 32-bit twin, so a search for this byte finds only this 16-bit
		/// form.
		/// </summary>
		private Instruction[] ARPL = new Instruction[] { new Instruction(new byte[] { 0x63 }, "ARPL", new OperandType[] { OperandType.r }, new ArgumentType[] { ArgumentType.rm16, ArgumentType.r16 }) };
		private Instruction[] LAR = new Instruction[] { };
		private Instruction[] LSL = new Instruction[] { };
		private Instruction[] VERR = new Instruction[] { };
		private Instruction[] VERW = new Instruction[] { };
		private Instruction[] INVD = new Instruction[] { };
		private Instruction[] WBINVD = new Instruction[] { };
		private Instruction[] INVLPG = new Instruction[] { };
		private Instruction[] HLT = new Instruction[] { };
		private Instruction[] RSM = new Instruction[] { };
		private Instruction[] RDMSR = new Instruction[] { };
		private Instruction[] WRMSR = new Instruction[] { };
		private Instruction[] RDPMC = new Instruction[] { };
		private Instruction[] RDTSC = new Instruction[] { };

		#endregion

		/// <summary>
		/// Runs after all field initializers, so each group array is already built. The category
		/// arrays store references to those same group arrays rather than copies, and nothing here
		/// copies or sorts rows.
		/// </summary>
		public InstructionSet()
		{
			// Prefix order is LOCK, REP and then the eight empty groups. A caller indexing
			// Prefixes[1] gets the REP rows.
			prefixes = new Instruction[][]
			{
			   LOCK, REP, CSO, SSO, DSO, ESO, FSO, GSO, OSO, ASO
			};

			// The list follows the Integer region's declaration order. For example, counting from
			// MOV at 0 puts ADD at 21, ADC at 22 and AND at 39. A group field left out of this
			// list cannot be reached through any property.
			integer = new Instruction[][]
			{
				MOV, CMOV, XCHG, BSWAP, XADD, CMPXCHG, CMPXCHG8B, PUSH, POP, PUSHA, POPA, PUSHAD, POPAD,
				IN, OUT, CWD, CDQ, CBW, CWDE, MOVSX, MOVZX, ADD, ADC, SUB, SBB, IMUL, MUL, IDIV, DIV,
				INC, DEC, NEG, CMP, DAA, DAS, AAA, AAS, AAM, AAD, AND, OR, XOR, NOT, SAR, SHR, SAL,
				SHL, SHRD, SHLD, ROR, ROL, RCR, RCL, BT, BTS, BTR, BTC, BSF, BSR, SET, TEST, JMP, LOOP,
				CALL, RET, IRET, INT, INTO, BOUND, ENTER, LEAVE, MOVS, MOVSB, MOVSW, MOVSD, CMPS, CMPSB,
				CMPSW, CMPSD, SCAS, SCASB, SCASW, SCASD, LODS, LODSB, LODSW, LODSD, STOS, STOSB, STOSW,
				STOSD, INS, INSB, INSW, INSD, OUTS, OUTSB, OUTSW, OUTSD, STC, CLC, CMC, CLD, STD, LAHF,
				SAHF, PUSHF, PUSHFD, POPF, POPFD, STI, CLI, LDS, LES, LFS, LGS, LSS, LEA, NOP, UD2,
				XLAT, XLATB, CPUID
			};

			// Lists the FPU groups in the FPU region's declaration order; all 90 are empty.
			fpu = new Instruction[][]
			{
				FLD, FST, FSTP, FILD, FIST, FBLD, FBSTP, FXCH, FCMOVE, FCMOVNE, FCMOVB, FCMOVBE,
				FCMOVU, FCMOVNU, FADD, FADDP, FIADD, FSUB, FSUBP, FISUB, FSUBR, FSUBRP, FISUBR, FMUL,
				FMULP, FIMUL, FDIV, FDIVP, FIDIV, FDIVR, FDIVRP, FIDIVR, FPREM, FPREM1, FABS, FCHS,
				FRNDINT, FSCALE, FSQRT, FXTRACT, FCOM, FCOMP, FCOMPP, FUCOM, FUCOMP, FUCOMPP, FICOM,
				FICOMP, FCOMI, FUCOMI, FCOMIP, FUCOMIP, FTST, FXAM, FSIN, FCOS, FSINCOS, FPTAN, FPATAN,
				F2XM1, FYL2X, FYL2XP1, FLD1, FLDZ, FLDPI, FLDL2E, FLDLN2, FLDL2T, FLDLG2, FINCSTP,
				FDECSTP, FFREE, FINIT, FNINIT, FCLEX, FNCLEX, FSTCW, FNSTCW, FLDCW, FSTENV, FNSTENV,
				FLDENV, FSAVE, FNSAVE, FRSTOR, FSTSW, FNSTSW, WAIT, FWAIT, FNOP
			};

			// Lists the MMX groups in declaration order, from MOVD to EMMS.
			mmx = new Instruction[][]
			{
				MOVD, MOVQ, PACKSSWB, PACKSSDW, PACKUSWB, PUNPCKHBW, PUNPCKHWD, PUNPCKHDQ, PUNPCKLBW, PUNPCKLWD, PUNPCKLDQ,
				PADDB, PADDW, PADDD, PADDSB, PADDSW, PADDUSB, PADDUSW, PSUBB, PSUBW, PSUBD, PSUBSB,
				PSUBSW, PSUBUSB, PSUBUSW, PMULHW, PMULLW, PMADDWD, PCMPEQB, PCMPEQW, PCMPEQD, PCMPGTB,
				PCMPGTW, PCMPGTD, PAND, PANDN, POR, PXOR, PSLLW, PSLLD, PSLLQ, PSRLW, PSRLD, PSRLQ, PSRAW,
				PSRAD, EMMS
			};

			// Lists the system groups in declaration order. ARPL, the one group with a row, lands
			// at index 11.
			system = new Instruction[][]
			{
				LGDT, SGDT, LLDT, SLDT, LTR, STR, LIDT, SIDT, LMSW, SMSW, CLTS, ARPL, LAR, LSL, VERR, VERW,
				INVD, WBINVD, INVLPG, HLT, RSM, RDMSR, WRMSR, RDPMC, RDTSC
			};
		}

		#region Properties

		/// <summary>
		/// Each property returns the stored jagged array itself, not a copy. A caller that writes
		/// to an outer slot or to a row slot changes the table for every other user of the same
		/// instance.
		/// </summary>
		public Instruction[][] Prefixes
		{
			get { return prefixes; }
		}

		public Instruction[][] Integer
		{
			get { return integer; }
		}

		public Instruction[][] FPU
		{
			get { return fpu; }
		}

		public Instruction[][] MMX
		{
			get { return mmx; }
		}

		/// <summary>
		/// Inside this class the simple name System binds to this property before the namespace.
		/// Code added here that needs the System namespace must write global::System.
		/// </summary>
		public Instruction[][] System
		{
			get { return system; }
		}

		#endregion
	}
}

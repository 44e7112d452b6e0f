/*
 * Argument kinds that an instruction row lists in its ArgType array.
 */
namespace CISBA {
    public enum ArgumentType {
        none,
        imm8,
        imm16,
        imm32,
        m8,
        m16,
        m32,
        r8,
        r16,
        r32,
        rm8,
        rm16,
        rm32
    }
}

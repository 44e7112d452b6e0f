/*
 * Operand encodings that an instruction row lists in its OpType array.
 */
namespace CISBA {
    public enum OperandType {
        none,
        ib,
        iw,
        id,
        d0,
        d2,
        d4,
        r
    }
}

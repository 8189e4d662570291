/*
 * License models as bit flags 1, 2, 4 and 8, and MODEL_ALL is -1, which sets every bit in two's
 * complement.
 */
namespace LicClientUILib
{
    public enum LICENSE_MODEL
    {
        MODEL_NONE = 0,
        MODEL_FLOATING = 1,
        MODEL_NODELOCKED = 2,
        MODEL_SINGLESEAT = 4,
        MODEL_TRAINING = 8,
        MODEL_ALL = -1,
    }
}

/*
 * Declares the machine type identifiers in the Oblelor.Alignment namespace. No member has an
 * explicit value, so each takes its declaration position counting from 0, and reordering or
 * inserting members changes the numbers they stand for.
 */
namespace Oblelor.Alignment
{
    public enum AlignMachineType
    {
        DXP3512,
        DXP3580,
        DXP3580_FINE,
        DXP3900_NOAF,
        DXP3900,
        EXTRA18,
        EXTRA15,
        EXTRA12,
        EXTRA12_DUO_T1,
        EXTRA12_DUO_T2,
        EXTRA10,
        EXTRA10_DUO,
        MMS60,
        MMS80,
        MMS504,
        MMS508,
        MMS604_HALF,
        MMS608,
        MMS808,
        MMS808D,
        EDI5008,
        EDI6008,
        EDI8008,
        EDI8010,
        EDI5008_FO,
        EDI80_RR,
        FDI8,
        FDI5,
        FDI5_FO,
        FDI3,
        FDI3M,
        FDI3SS,
        RDIMP_DUO,
    }
}

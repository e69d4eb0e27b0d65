namespace BRARINIA.ZENRELIA.SSDWriter
{
    /// <summary>
    /// Document algorithm Ids (Algorithm.Id) of the analog detectors' built-in algorithms, as the
    /// writers of the versions beside EBL512G_V3_7_0 compare them as numbers.
    /// </summary>
    public enum eAlgorithmId
    {
        OPT4401_I1_5a = 26,
        OPT4401_I1_5b = 27,
        OPT4401_I1_5c = 28,
        OPT4401i_I1_3a = 37,
        OPT4401i_I1_3b = 38,
        OPT4401i_I1_3c = 39,
        AMD5400i_I1_7a = 40,
        AMD5400i_I1_7b = 41,
        AMD5400i_I1_7c = 42,
        AMD5400i_I1_7d = 43,
        AMD5400i_I1_7e = 44,
        AMD5400i_I1_7a_PSA = 45,
        AMD5400i_I1_7b_PSA = 46,
        AMD5400i_I1_7c_PSA = 47,
        OPT5401i_I1_6a = 48,
        OPT5401i_I1_6b = 49,
        OPT5401i_I1_6c = 50
    }

    /// <summary>
    /// Document algorithm Ids of the smoke algorithms of the 4400 (1) and 4400i (2) detectors.
    /// </summary>
    public enum AlgorithmTypes
    {
        SM_C1 = 21,
        SM_B1 = 22,
        SM_L1 = 23,
        SM_F1 = 24,
        SM_D1 = 25,
        SM_C2 = 29,
        SM_B2 = 30,
        SM_L2 = 31,
        SM_F2 = 32,
        SM_D2 = 33
    }

    /// <summary>
    /// The detector's own index of each smoke algorithm, as written into the unit record.
    /// </summary>
    public enum AMD4400SmokeAlgorithmIndexes
    {
        SM_C1_Index = 0,
        SM_B1_Index = 1,
        SM_L1_Index = 2,
        SM_F1_Index = 3,
        SM_D1_Index = 4,
        SM_C2_Index = 0,
        SM_B2_Index = 1,
        SM_L2_Index = 2,
        SM_F2_Index = 3,
        SM_D2_Index = 4
    }

    /// <summary>
    /// Index the detector takes for its learning mode in place of a smoke algorithm.
    /// </summary>
    public enum AMD4400SmokeSensitivityLevelIndexes
    {
        LearningMode = 5
    }

    /// <summary>
    /// Alternative algorithm index written while the detector is in learning mode.
    /// </summary>
    public enum AMD4400KDSAlgorithms
    {
        SM_C1 = 0
    }
}

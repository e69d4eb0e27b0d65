// The message files name the control-unit text tables as "Latest.Texts", "EBLG3.Texts" ... after
// "using BRARINIA.ZENRELIA.ControlUnitTexts;", which imports no namespaces: these aliases join them.
global using Latest = BRARINIA.ZENRELIA.ControlUnitTexts.Latest;
global using EBL128 = BRARINIA.ZENRELIA.ControlUnitTexts.EBL128;
global using EBL512 = BRARINIA.ZENRELIA.ControlUnitTexts.EBL512;
global using EBLG3 = BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3;

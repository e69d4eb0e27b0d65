namespace Solrovia.Core.Contracts
{
    /// <summary>
    /// The kind of node a configuration, state or message belongs to. The message classes cast it
    /// to and from OpenAlveVikType, so a member keeps the number of the object type of the same
    /// name. Common (0) holds the events that belong to no one kind of node.
    /// </summary>
    public enum NodeCategory
    {
        Common = 0,
        Device = 1,
        Area = 2,
        Door = 4,
        Reader = 3,
        Input = 5,
        Output = 6,
        Port = 14,
        Keypad = 8,
        Elevator = 9,
        Floor = 10,
        Macro = 7,
        Trigger = 12,
        Interlock = 13,
        Protocol = 36,
        Server = 15,
        BaseStation = 16,
        Gms = 17,
        AlarmUser = 18,
        AlarmReport = 19,
        AlarmReportSettings = 20,
        AnalogueInput = 21,
        DigitalInput = 22,
        DigitalOutput = 23,
        MonitorArea = 24,
        PresenceZone = 25,
        OutputActivation = 26,
        DualReaderElevator = 27,
        Keypad8001 = 28,
        AlarmUser8001 = 29,
        Inputs = 30,
        Outputs = 31,
        OutputGroup = 32,
        IoGroups = 33,
        SystemControl = 34,
        AlarmGroup = 37
    }
}

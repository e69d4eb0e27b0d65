/*
 * Identifies an item by a device Guid plus a server Guid. Equality is by value over both parts, so
 * ids from separate messages compare equal.
 */
using System;
using System.Runtime.Serialization;
using Ixdalin.Vms.SDK.Internal;

namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

[System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.boschsecurity.com/Vms/ServerSdkService/2018")]
public class BigId
{
    [System.Runtime.Serialization.DataMemberAttribute()]
    public Guid DeviceId
    {
        get;
        set;
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public Guid ServerId
    {
        get;
        set;
    }

    /// <summary>
    /// True only when both parts are Guid.Empty.
    /// </summary>
    public bool IsEmpty => DeviceId == Guid.Empty && ServerId == Guid.Empty;

    public override bool Equals(object obj)
    {
        BigId bigId = obj as BigId;
        if (bigId != null)
        {
            return Equals(bigId);
        }

        return false;
    }

    protected bool Equals(BigId other)
    {
        if (DeviceId.Equals(other.DeviceId))
        {
            return ServerId.Equals(other.ServerId);
        }

        return false;
    }

    public override int GetHashCode()
    {
        // Multiplication binds before XOR, giving (device hash × 397) ^ server hash, so swapped
        // parts seldom collide. Both parts are settable, so don't change an id while it is used as
        // a dictionary key.
        return DeviceId.GetHashCode() * 397 ^ ServerId.GetHashCode();
    }
}

// Stand-in for the Windows Firewall COM interop (NetFwTypeLib): the interfaces and enums that WindowsAssitant's Program.cs names.
// There is no Windows Firewall on this host and no behaviour here. Program.cs obtains these objects through COM
// activation (Type.GetTypeFromProgID + Activator.CreateInstance), so plain interfaces suffice.
// Enum values are the documented Windows SDK values.
using System.Collections;

namespace NetFwTypeLib
{
    public enum NET_FW_IP_PROTOCOL_
    {
        NET_FW_IP_PROTOCOL_ANY = 256
    }

    public enum NET_FW_RULE_DIRECTION_
    {
        NET_FW_RULE_DIR_IN = 1
    }

    public enum NET_FW_ACTION_
    {
        NET_FW_ACTION_ALLOW = 1
    }

    /// <summary>The firewall manager ("HNetCfg.FwMgr").</summary>
    public interface INetFwMgr
    {
        INetFwPolicy LocalPolicy { get; }
    }

    public interface INetFwPolicy
    {
        INetFwProfile CurrentProfile { get; }
    }

    public interface INetFwProfile
    {
        bool FirewallEnabled { get; }
        INetFwAuthorizedApplications AuthorizedApplications { get; }
    }

    public interface INetFwAuthorizedApplications : IEnumerable
    {
        void Add(INetFwAuthorizedApplication app);
    }

    /// <summary>A program allowed through the firewall ("HNetCfg.FwAuthorizedApplication").</summary>
    public interface INetFwAuthorizedApplication
    {
        string Name { get; set; }
        string ProcessImageFileName { get; set; }
        bool Enabled { get; set; }
    }

    /// <summary>The firewall policy with rules ("HNetCfg.FwPolicy2").</summary>
    public interface INetFwPolicy2
    {
        INetFwRules Rules { get; }
    }

    public interface INetFwRules : IEnumerable
    {
        void Add(INetFwRule rule);
    }

    /// <summary>One firewall rule ("HNetCfg.FWRule").</summary>
    public interface INetFwRule
    {
        string Name { get; set; }
        string Description { get; set; }
        string Grouping { get; set; }
        string ApplicationName { get; set; }
        string InterfaceTypes { get; set; }
        int Protocol { get; set; }
        NET_FW_RULE_DIRECTION_ Direction { get; set; }
        NET_FW_ACTION_ Action { get; set; }
        bool Enabled { get; set; }
    }
}

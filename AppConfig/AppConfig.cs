/*
 * Defines fixed names, paths and a port for a launcher and its installer, plus serializable data
 * classes for launcher messages, version info, server addresses, resource URLs and patch lists.
 * ConfigList groups a version string with an IP_Port and a ResourceUrl. ResourceUrl and IP_Port
 * compare field by field and copy themselves into new instances. IP_Port.SetIpPort merges another
 * instance into this one, taking only the values that are set.
 */
using System;
using System.Collections.Generic;

public class AppConfig
{
    public const string productName = "weldaren 메타버스";
    public const string launcherFileNameWOE = "torrotoLauncher";

    public const string launcherFileName = launcherFileNameWOE + ".exe";

    public const string schema = "veltadormetaverse";
    public const string contentFileNameWOE = "VeltadorMetaverse";
    public const string contentFileName = contentFileNameWOE + ".exe";
    public const string webSite = "https://jalnodex.example";

    public const string licenseFileName = "jalnoDex.app 이용약관_211201ANSI.txt";

    public const string installerIconFileName = "icon.ico";
    public const string installerFileName = "torrotoSetup.exe";
    public const string installLocalPath = "torroto";
    public const string installPath = "$PROGRAMFILES\\torroto";

    public const string pipeGuid = "24027E0F-884C-4FB6-9E71-AE35278B0932";

    public const int launcherPort = 7779;
}

[Serializable]
public class LauncherPatch
{
    public string version;
    public long hash;
}

[Serializable]
public class LauncherMsg
{
    public LauncherMsgType Type;
    public string uuid;
    public string content;
}

/// <summary>
/// Members get the implicit values 0, 1 and 2 in declared order, so reordering or inserting members
/// changes the number any stored or sent value maps to.
/// </summary>
[Serializable]
public enum LauncherMsgType
{
    Notice,
    String,
    Kick,
}

[Serializable]
public class VersionData
{
    //  현재 버전 
    public string version_and;
    public string version_ios;
    public string version_pc;
}

[Serializable]
public class ResourceUrl
{
    public string downloadUrlAS;
    public string downloadUrlMS;
    public string downloadUrlBooth;
    public string downloadUrlEvent;
    public string downloadUrlDocument;
    public string addressWebUrl;
    public string inviteUrl;

    // 이용약관 
    public string termsOfServiceUrl;
    // 개인정보
    public string privacyPolicyUrl;

    // 시장실 예약
    public string mayorreservationUrl;

    // 입장대기실
    public string entryWaitingPanelUrl;
    // 공사중조회
    public string landmarkManagementURL;
    // 미세먼지 조회 (설정)
    public string dustApiUrl;

    public string signUpUrl;
    public string findIDPWUrl;

    //사회연동로그인
    public string snslogin;

    /// <summary>
    /// Uses string ==, which compares by value and treats two nulls as equal. Any other object,
    /// including null, falls to object.Equals, which is reference equality and so returns false. A
    /// new URL field must be added here and in CopyTo, or it will be ignored by both.
    /// </summary>
    public override bool Equals(object obj)
    {
        ResourceUrl other = obj as ResourceUrl;
        if (other != null)
        {
            return
            downloadUrlAS == other.downloadUrlAS &&
            downloadUrlMS == other.downloadUrlMS &&
            downloadUrlBooth == other.downloadUrlBooth &&
            downloadUrlEvent == other.downloadUrlEvent &&
            downloadUrlDocument == other.downloadUrlDocument &&
            addressWebUrl == other.addressWebUrl &&
            inviteUrl == other.inviteUrl &&
            privacyPolicyUrl == other.privacyPolicyUrl &&
            termsOfServiceUrl == other.termsOfServiceUrl &&
            mayorreservationUrl == other.mayorreservationUrl &&
            entryWaitingPanelUrl == other.entryWaitingPanelUrl &&
            landmarkManagementURL == other.landmarkManagementURL &&
            dustApiUrl == other.dustApiUrl &&
            signUpUrl == other.signUpUrl &&
            findIDPWUrl == other.findIDPWUrl &&
            snslogin == other.snslogin;
        }
        return base.Equals(obj);
    }

    /// <summary>
    /// Builds a new instance holding the same sixteen values. Strings are immutable, so later
    /// assignments to the copy's fields leave the original unchanged.
    /// </summary>
    public ResourceUrl CopyTo()
    {
        ResourceUrl copy = new ResourceUrl();
        copy.downloadUrlAS = downloadUrlAS;
        copy.downloadUrlMS = downloadUrlMS;
        copy.downloadUrlBooth = downloadUrlBooth;
        copy.downloadUrlEvent = downloadUrlEvent;
        copy.downloadUrlDocument = downloadUrlDocument;
        copy.addressWebUrl = addressWebUrl;
        copy.inviteUrl = inviteUrl;
        copy.privacyPolicyUrl = privacyPolicyUrl;
        copy.termsOfServiceUrl = termsOfServiceUrl;
        copy.mayorreservationUrl = mayorreservationUrl;
        copy.entryWaitingPanelUrl = entryWaitingPanelUrl;
        copy.landmarkManagementURL = landmarkManagementURL;
        copy.dustApiUrl = dustApiUrl;
        copy.signUpUrl = signUpUrl;
        copy.findIDPWUrl = findIDPWUrl;
        copy.snslogin = snslogin;
        return copy;
    }
}

[Serializable]
public class ConfigList
{
    /// <summary>
    /// All three fields are reference types and stay null unless the deserializer fills them.
    /// </summary>
    public string version;
    public IP_Port iP_Port;
    public ResourceUrl resourceUrl;

}



[Serializable]
public class PatchList
{
    public List<PatchItem> patchItems;
}
[Serializable]
public class PatchItem
{
    public string pathName;
    public long hash;
    public long fileSize;
}


[Serializable]
public class IP_Port
{
    // 로그인 서버 ip
    public string _LS_ip;
    // 로그인 서버 port
    public int _LS_port;

    // 월드 서버 ip
    public string _WS_ip;
    // 월드 서버 port
    public int _WS_port;

    public override string ToString()
    {
        // Produces text such as "_LS_ip : hostA, _LS_port : 9000 _WS_ip : hostB, _WS_port : 9100",
        // with no comma before _WS_ip.
        return string.Format("_LS_ip : {0}, _LS_port : {1} _WS_ip : {2}, _WS_port : {3}", _LS_ip, _LS_port, _WS_ip, _WS_port);
    }
    /// <summary>
    /// Compares the two addresses and two ports. Any other object, including null, falls to
    /// reference equality and returns false.
    /// </summary>
    public override bool Equals(object obj)
    {
        IP_Port other = obj as IP_Port;
        if (other != null)
        {
            return
            _LS_ip == other._LS_ip &&
            _LS_port == other._LS_port &&
            _WS_ip == other._WS_ip &&
            _WS_port == other._WS_port;
        }
        return base.Equals(obj);
    }

    /// <summary>
    /// Treats a null or empty address and a zero port as not given, so those fields keep their
    /// current values. For example, with 9000 stored and an input of _LS_ip "" and _LS_port 9100,
    /// the address is kept and the port becomes 9100. Because zero is skipped, a port can never be
    /// reset to 0 this way. A null argument throws NullReferenceException on the first check.
    /// </summary>
    public void SetIpPort(IP_Port iP_Port)
    {
        if (!string.IsNullOrEmpty(iP_Port._LS_ip))
            _LS_ip = iP_Port._LS_ip;

        if (!string.IsNullOrEmpty(iP_Port._WS_ip))
            _WS_ip = iP_Port._WS_ip;

        if (iP_Port._LS_port != 0)
            _LS_port = iP_Port._LS_port;

        if (iP_Port._WS_port != 0)
            _WS_port = iP_Port._WS_port;
    }

    /// <summary>
    /// Returns an independent instance, so calling SetIpPort on the copy does not alter this
    /// object.
    /// </summary>
    public IP_Port CopyTo()
    {
        IP_Port copy = new IP_Port();
        copy._LS_ip = _LS_ip;
        copy._LS_port = _LS_port;
        copy._WS_ip = _WS_ip;
        copy._WS_port = _WS_port;
        return copy;
    }
}

using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;

/// <summary>
/// Client for the project-data service. Each call posts a text body assembled from fragments in
/// StringResources to a path under the stored base address. Activate must succeed first: until then
/// Credential_UrlBaseApiLatest is null and Credential_ClientId is empty, and every other call
/// returns its default at once without sending anything.
/// </summary>
class ActivationClient
{
    #region Fields

    /// <summary>
    /// Set only by a successful Activate and cleared by Deactivate. A null value is one half of the
    /// "not signed in" test used by every call.
    /// </summary>
    private Uri Credential_UrlBaseApiLatest;
    /// <summary>
    /// Filled from the Activate response and accepted only if it parses as a Guid. An empty value
    /// means "not signed in".
    /// </summary>
    private string Credential_ClientId;
    private string Credential_ClientSecret;
    private string Credential_Username;
    private string Credential_Password;
    /// <summary>
    /// Activate stores this only when it parses as a Guid. Deactivate does not clear it, so it
    /// survives sign-out.
    /// </summary>
    private string Credential_Cookie;

    #endregion

    #region Constructors - ActivationClient
    /// <summary>
    /// Starts in the signed-out state. Every request method checks for a null base address or an
    /// empty client id, so these initial values make them all return their defaults.
    /// </summary>
    public ActivationClient()
    {
        Credential_ClientId = string.Empty;
        Credential_Username = string.Empty;
        Credential_Password = string.Empty;

        Credential_UrlBaseApiLatest = null;
        Credential_Cookie = string.Empty;
        Credential_ClientSecret = string.Empty;

    }
    #endregion


    #region Public Methods - ActivationClient
    /// <summary>
    /// Returns the text between the start and end markers of the reply. Returns empty when not
    /// signed in, when the request fails, or when the start marker is missing.
    /// </summary>
    public string CreateRecord(string id)
    {
        var results = string.Empty;

        #region Validate parameters
        // Not signed in: send nothing and return empty, the same as a failed call.
        if (Credential_UrlBaseApiLatest == null || Credential_ClientId == string.Empty)
        {
            return results;
        }
        #endregion

        try
        {
            // Every call in this class except the form submissions posts to the same path under
            // the base address. The operation is chosen by the header and by the fragments in the
            // body.
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(Credential_UrlBaseApiLatest, StringResources.LookupString(34351)));
            httpWebRequest.Method = StringResources.LookupString(34305);

            httpWebRequest.ContentType = StringResources.LookupString(34308);
            // This header differs in each method and names the operation on the server. Copying a
            // method without changing it would repeat the wrong operation.
            httpWebRequest.Headers.Add(StringResources.LookupString(34428));

            httpWebRequest.ProtocolVersion = HttpVersion.Version11;

            // The body is written as ASCII, so any character outside ASCII in user input becomes
            // '?' before it reaches the server.
            var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream(), System.Text.Encoding.ASCII);

            // The body fragments must stay in this order. Each value is wrapped by an opening
            // fragment before it and a closing fragment after it, and the fragments that follow
            // close what the earlier ones opened.
            var sbAccessData = new StringBuilder(StringResources.LookupString(34490));
            sbAccessData.Append(StringResources.LookupString(34435));
            sbAccessData.Append(StringResources.LookupString(34664));
            sbAccessData.Append(StringResources.LookupString(34650));
            sbAccessData.Append(StringResources.LookupString(34735) + Credential_ClientId + StringResources.LookupString(34709));
            sbAccessData.Append(StringResources.LookupString(34716));
            sbAccessData.Append(StringResources.LookupString(34801));
            sbAccessData.Append(StringResources.LookupString(34786));
            sbAccessData.Append(StringResources.LookupString(34798));
            sbAccessData.Append(StringResources.LookupString(34852) + Credential_Cookie + StringResources.LookupString(34842));
            sbAccessData.Append(StringResources.LookupString(34825) + Credential_ClientSecret + StringResources.LookupString(34937));
            // Caller text is passed through SecurityElement.Escape so that characters such as <
            // and & cannot break the markup around it. Values held in this class are inserted
            // without escaping.
            sbAccessData.Append(StringResources.LookupString(34922) + SecurityElement.Escape(id) + StringResources.LookupString(34906));
            sbAccessData.Append(StringResources.LookupString(34891));
            sbAccessData.Append(StringResources.LookupString(34977));
            sbAccessData.Append(StringResources.LookupString(34988));

            streamWriter.Write(sbAccessData.ToString());
            // Closing the writer ends the request body. It has to happen before GetResponse, or
            // the request is never completed.
            streamWriter.Close();

            var response = (HttpWebResponse)httpWebRequest.GetResponse();
            var streamReader = new StreamReader(response.GetResponseStream());

            results = streamReader.ReadToEnd();
        }
        catch
        {
        }

        if (results.Contains(StringResources.LookupString(34947)))
        {
            // The added 4 skips the start marker itself, so it has to equal that marker's length.
            // If the marker text changes, this count must change with it.
            results = results.Substring(results.IndexOf(StringResources.LookupString(34947)) + 4);
            // Cuts at the first end marker after the value, so only the text between the two
            // markers is returned.
            results = results.Substring(0, results.IndexOf(StringResources.LookupString(34950)));
        }
        else
        {
            results = string.Empty;
        }

        return results;
    }

    /// <summary>
    /// Sends data, name and kind with one operation header and returns the text between the same
    /// markers that CreateRecord uses. Returns empty on any failure.
    /// </summary>
    public string CreateRelation(string data, string name, string kind)
    {
        var results = string.Empty;

        #region Validate parameters
        if (Credential_UrlBaseApiLatest == null || Credential_ClientId == string.Empty)
        {
            return results;
        }
        #endregion

        try
        {
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(Credential_UrlBaseApiLatest, StringResources.LookupString(34351)));
            httpWebRequest.Method = StringResources.LookupString(34305);

            httpWebRequest.ContentType = StringResources.LookupString(34308);
            httpWebRequest.Headers.Add(StringResources.LookupString(34948));

            httpWebRequest.ProtocolVersion = HttpVersion.Version11;

            var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream(), System.Text.Encoding.ASCII);

            var sbAccessData = new StringBuilder(StringResources.LookupString(34490));
            sbAccessData.Append(StringResources.LookupString(34435));
            sbAccessData.Append(StringResources.LookupString(34664));
            sbAccessData.Append(StringResources.LookupString(34650));
            sbAccessData.Append(StringResources.LookupString(34735) + Credential_ClientId + StringResources.LookupString(34709));
            sbAccessData.Append(StringResources.LookupString(34716));
            sbAccessData.Append(StringResources.LookupString(34801));
            sbAccessData.Append(StringResources.LookupString(34786));
            sbAccessData.Append(StringResources.LookupString(35009));
            sbAccessData.Append(StringResources.LookupString(34852) + Credential_Cookie + StringResources.LookupString(34842));
            sbAccessData.Append(StringResources.LookupString(34825) + Credential_ClientSecret + StringResources.LookupString(34937));
            sbAccessData.Append(StringResources.LookupString(35102) + SecurityElement.Escape(data) + StringResources.LookupString(35081));
            sbAccessData.Append(StringResources.LookupString(35189) + SecurityElement.Escape(name) + StringResources.LookupString(35198));
            sbAccessData.Append(StringResources.LookupString(35168) + SecurityElement.Escape(kind) + StringResources.LookupString(35177));
            sbAccessData.Append(StringResources.LookupString(35155));
            sbAccessData.Append(StringResources.LookupString(34977));
            sbAccessData.Append(StringResources.LookupString(34988));

            streamWriter.Write(sbAccessData.ToString());
            streamWriter.Close();

            var response = (HttpWebResponse)httpWebRequest.GetResponse();
            var streamReader = new StreamReader(response.GetResponseStream());

            results = streamReader.ReadToEnd();
        }
        catch
        {
        }

        if (results.Contains(StringResources.LookupString(34947)))
        {
            results = results.Substring(results.IndexOf(StringResources.LookupString(34947)) + 4);
            results = results.Substring(0, results.IndexOf(StringResources.LookupString(34950)));
        }
        else
        {
            results = string.Empty;
        }

        return results;
    }

    /// <summary>
    /// True only when the value after the status marker, upper-cased, equals the fragment for
    /// success. Returns false when not signed in, on an error, or when the marker is missing.
    /// </summary>
    public bool DeleteRecord(string code)
    {
        var results = false;

        #region Validate parameters
        if (Credential_UrlBaseApiLatest == null || Credential_ClientId == string.Empty)
        {
            return results;
        }
        #endregion
        var reply = string.Empty;
        try
        {
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(Credential_UrlBaseApiLatest, StringResources.LookupString(34351)));
            httpWebRequest.Method = StringResources.LookupString(34305);

            httpWebRequest.ContentType = StringResources.LookupString(34308);
            httpWebRequest.Headers.Add(StringResources.LookupString(35144));

            httpWebRequest.ProtocolVersion = HttpVersion.Version11;

            var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream(), System.Text.Encoding.ASCII);

            var sbAccessData = new StringBuilder(StringResources.LookupString(34490));
            sbAccessData.Append(StringResources.LookupString(34435));
            sbAccessData.Append(StringResources.LookupString(34664));
            sbAccessData.Append(StringResources.LookupString(34650));
            sbAccessData.Append(StringResources.LookupString(34735) + Credential_ClientId + StringResources.LookupString(34709));
            sbAccessData.Append(StringResources.LookupString(34716));
            sbAccessData.Append(StringResources.LookupString(34801));
            sbAccessData.Append(StringResources.LookupString(34786));
            sbAccessData.Append(StringResources.LookupString(35206));
            sbAccessData.Append(StringResources.LookupString(34852) + Credential_Cookie + StringResources.LookupString(34842));
            sbAccessData.Append(StringResources.LookupString(34825) + Credential_ClientSecret + StringResources.LookupString(34937));
            sbAccessData.Append(StringResources.LookupString(35292) + SecurityElement.Escape(code) + StringResources.LookupString(35376));
            sbAccessData.Append(StringResources.LookupString(35365));
            sbAccessData.Append(StringResources.LookupString(34977));
            sbAccessData.Append(StringResources.LookupString(34988));

            streamWriter.Write(sbAccessData.ToString());
            streamWriter.Close();

            var response = (HttpWebResponse)httpWebRequest.GetResponse();
            var streamReader = new StreamReader(response.GetResponseStream());

            reply = streamReader.ReadToEnd();
        }
        catch
        {
        }

        if (reply.Contains(StringResources.LookupString(35331)))
        {
            // The added 12 skips the status marker and must equal its length.
            reply = reply.Substring(reply.IndexOf(StringResources.LookupString(35331)) + 12);
            // ToUpper makes the comparison ignore the case the server used for the status value.
            reply = reply.Substring(0, reply.IndexOf(StringResources.LookupString(34950))).ToUpper();
            results = reply == StringResources.LookupString(37981);
        }
        return results;
    }


    /// <summary>
    /// Same as DeleteRecord, but uses its own header and code field. The status marker and the
    /// success value are the same.
    /// </summary>
    public bool DeleteRelation(string code)
    {
        var results = false;

        #region Validate parameters
        if (Credential_UrlBaseApiLatest == null || Credential_ClientId == string.Empty)
        {
            return results;
        }
        #endregion
        var reply = string.Empty;
        try
        {
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(Credential_UrlBaseApiLatest, StringResources.LookupString(34351)));
            httpWebRequest.Method = StringResources.LookupString(34305);

            httpWebRequest.ContentType = StringResources.LookupString(34308);
            httpWebRequest.Headers.Add(StringResources.LookupString(35342));

            httpWebRequest.ProtocolVersion = HttpVersion.Version11;

            var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream(), System.Text.Encoding.ASCII);

            var sbAccessData = new StringBuilder(StringResources.LookupString(34490));
            sbAccessData.Append(StringResources.LookupString(34435));
            sbAccessData.Append(StringResources.LookupString(34664));
            sbAccessData.Append(StringResources.LookupString(34650));
            sbAccessData.Append(StringResources.LookupString(34735) + Credential_ClientId + StringResources.LookupString(34709));
            sbAccessData.Append(StringResources.LookupString(34716));
            sbAccessData.Append(StringResources.LookupString(34801));
            sbAccessData.Append(StringResources.LookupString(34786));
            sbAccessData.Append(StringResources.LookupString(35403));
            sbAccessData.Append(StringResources.LookupString(34852) + Credential_Cookie + StringResources.LookupString(34842));
            sbAccessData.Append(StringResources.LookupString(34825) + Credential_ClientSecret + StringResources.LookupString(34937));
            sbAccessData.Append(StringResources.LookupString(35456) + SecurityElement.Escape(code) + StringResources.LookupString(35579));
            sbAccessData.Append(StringResources.LookupString(35567));
            sbAccessData.Append(StringResources.LookupString(34977));
            sbAccessData.Append(StringResources.LookupString(34988));

            streamWriter.Write(sbAccessData.ToString());
            streamWriter.Close();

            var response = (HttpWebResponse)httpWebRequest.GetResponse();
            var streamReader = new StreamReader(response.GetResponseStream());

            reply = streamReader.ReadToEnd();
        }
        catch
        {
        }

        if (reply.Contains(StringResources.LookupString(35331)))
        {
            reply = reply.Substring(reply.IndexOf(StringResources.LookupString(35331)) + 12);
            reply = reply.Substring(0, reply.IndexOf(StringResources.LookupString(34950))).ToUpper();
            results = reply == StringResources.LookupString(37981);
        }
        return results;
    }
    #endregion


    #region Public Methods - Tools
    /// <summary>
    /// Returns the file's bytes as Base64, or empty when the path does not exist. For example, 3
    /// bytes become 4 characters and 10 bytes become 16. The whole file is read into memory at
    /// once.
    /// </summary>
    public string ReadFileBase64(string filePath)
    {
        var result = string.Empty;

        if (System.IO.File.Exists(filePath))
        {
            result = Convert.ToBase64String(System.IO.File.ReadAllBytes(filePath));
        }

        return result;
    }
    #endregion

    /// <summary>
    /// Unlike most calls, the default is the fragment 35524 rather than empty. That fragment is
    /// returned when not signed in, and also on failure, because a reply without the start marker
    /// is returned unchanged.
    /// </summary>
    public string RequestUpdateInfo(string code)
    {
        var results = StringResources.LookupString(35524);

        #region Validate parameters
        if (Credential_UrlBaseApiLatest == null || Credential_ClientId == string.Empty)
        {
            return results;
        }
        #endregion

        try
        {
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(Credential_UrlBaseApiLatest, StringResources.LookupString(34351)));
            httpWebRequest.Method = StringResources.LookupString(34305);

            httpWebRequest.ContentType = StringResources.LookupString(34308);
            httpWebRequest.Headers.Add(StringResources.LookupString(35640));

            httpWebRequest.ProtocolVersion = HttpVersion.Version11;

            var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream(), System.Text.Encoding.ASCII);

            var sbAccessData = new StringBuilder(StringResources.LookupString(34490));
            sbAccessData.Append(StringResources.LookupString(34435));
            sbAccessData.Append(StringResources.LookupString(34664));
            sbAccessData.Append(StringResources.LookupString(34650));
            sbAccessData.Append(StringResources.LookupString(34735) + Credential_ClientId + StringResources.LookupString(34709));
            sbAccessData.Append(StringResources.LookupString(34716));
            sbAccessData.Append(StringResources.LookupString(34801));
            sbAccessData.Append(StringResources.LookupString(34786));
            sbAccessData.Append(StringResources.LookupString(35697));
            sbAccessData.Append(StringResources.LookupString(34852) + Credential_Cookie + StringResources.LookupString(34842));
            sbAccessData.Append(StringResources.LookupString(34825) + Credential_ClientSecret + StringResources.LookupString(34937));
            sbAccessData.Append(StringResources.LookupString(35292) + SecurityElement.Escape(code) + StringResources.LookupString(35376));
            sbAccessData.Append(StringResources.LookupString(35658));
            sbAccessData.Append(StringResources.LookupString(34977));
            sbAccessData.Append(StringResources.LookupString(34988));

            streamWriter.Write(sbAccessData.ToString());
            streamWriter.Close();

            var response = (HttpWebResponse)httpWebRequest.GetResponse();
            var streamReader = new StreamReader(response.GetResponseStream());

            results = streamReader.ReadToEnd();
        }
        catch
        {
        }

        if (results.Contains(StringResources.LookupString(35747)))
        {
            // Keeps the start marker itself, because no offset is added here.
            results = results.Substring(results.IndexOf(StringResources.LookupString(35747)));
            // The cut falls 10 characters after the end marker's position, so the end marker is
            // kept as well, assuming it is 10 characters long.
            results = results.Substring(0, results.IndexOf(StringResources.LookupString(35753)) + 10);
        }

        return results;
    }

    /// <summary>
    /// Returns a rebuilt piece of the reply: the section that opens at the first marker, followed
    /// by either the optional second section or a fixed fragment in its place. Returns empty when
    /// the first marker is missing.
    /// </summary>
    public string SendFeedback(string code, string message)
    {
        var results = string.Empty;

        #region Validate parameters
        if (Credential_UrlBaseApiLatest == null || Credential_ClientId == string.Empty)
        {
            return results;
        }
        #endregion

        try
        {
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(Credential_UrlBaseApiLatest, StringResources.LookupString(34351)));
            httpWebRequest.Method = StringResources.LookupString(34305);

            httpWebRequest.ContentType = StringResources.LookupString(34308);
            httpWebRequest.Headers.Add(StringResources.LookupString(35734));

            httpWebRequest.ProtocolVersion = HttpVersion.Version11;

            var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream(), System.Text.Encoding.ASCII);

            var sbAccessData = new StringBuilder(StringResources.LookupString(34490));
            sbAccessData.Append(StringResources.LookupString(34435));
            sbAccessData.Append(StringResources.LookupString(34664));
            sbAccessData.Append(StringResources.LookupString(34650));
            sbAccessData.Append(StringResources.LookupString(34735) + Credential_ClientId + StringResources.LookupString(34709));
            sbAccessData.Append(StringResources.LookupString(34716));
            sbAccessData.Append(StringResources.LookupString(34801));
            sbAccessData.Append(StringResources.LookupString(34786));
            sbAccessData.Append(StringResources.LookupString(35822));
            sbAccessData.Append(StringResources.LookupString(34852) + Credential_Cookie + StringResources.LookupString(34842));
            sbAccessData.Append(StringResources.LookupString(34825) + Credential_ClientSecret + StringResources.LookupString(34937));
            sbAccessData.Append(StringResources.LookupString(35292) + SecurityElement.Escape(code) + StringResources.LookupString(35376));
            sbAccessData.Append(StringResources.LookupString(35878) + SecurityElement.Escape(message) + StringResources.LookupString(35857));
            sbAccessData.Append(StringResources.LookupString(35869));
            sbAccessData.Append(StringResources.LookupString(34977));
            sbAccessData.Append(StringResources.LookupString(34988));

            streamWriter.Write(sbAccessData.ToString());
            streamWriter.Close();

            var response = (HttpWebResponse)httpWebRequest.GetResponse();
            var streamReader = new StreamReader(response.GetResponseStream());

            results = streamReader.ReadToEnd();
        }
        catch
        {
        }

        if (results.Contains(StringResources.LookupString(34947)))
        {
            var sections = results.Substring(results.IndexOf(StringResources.LookupString(34947)));
            // Keeps everything up to and including the 5 characters that begin at the closing
            // marker of the first section.
            sections = sections.Substring(0, sections.IndexOf(StringResources.LookupString(35957)) + 5);

            if (results.Contains(StringResources.LookupString(35967)))
            {
                // The second section is searched in the whole reply, not in the first section, and
                // is appended after it.
                sections += results.Substring(results.IndexOf(StringResources.LookupString(35967)));
                // The end marker is searched in the combined sections, and 8 characters are kept
                // from its position.
                sections = sections.Substring(0, sections.IndexOf(StringResources.LookupString(35943)) + 8);
            }
            else
            {
                // When the reply has no second section, a fixed fragment is appended instead, so
                // callers always get both parts.
                sections += StringResources.LookupString(35950);
            }

            results = sections;
        }
        else
        {
            results = string.Empty;
        }

        return results;
    }

    /// <summary>
    /// The fields are sent in the order name, kind, data, which is not the order of the parameters.
    /// Unlike CreateRelation, the result is cut at a different end marker (35957).
    /// </summary>
    public string FindRelation(string data, string name, string kind)
    {
        var results = string.Empty;

        #region Validate parameters
        if (Credential_UrlBaseApiLatest == null || Credential_ClientId == string.Empty)
        {
            return results;
        }
        #endregion

        try
        {
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(Credential_UrlBaseApiLatest, StringResources.LookupString(34351)));
            httpWebRequest.Method = StringResources.LookupString(34305);

            httpWebRequest.ContentType = StringResources.LookupString(34308);
            httpWebRequest.Headers.Add(StringResources.LookupString(35934));

            httpWebRequest.ProtocolVersion = HttpVersion.Version11;

            var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream(), System.Text.Encoding.ASCII);

            var sbAccessData = new StringBuilder(StringResources.LookupString(34490));
            sbAccessData.Append(StringResources.LookupString(34435));
            sbAccessData.Append(StringResources.LookupString(34664));
            sbAccessData.Append(StringResources.LookupString(34650));
            sbAccessData.Append(StringResources.LookupString(34735) + Credential_ClientId + StringResources.LookupString(34709));
            sbAccessData.Append(StringResources.LookupString(34716));
            sbAccessData.Append(StringResources.LookupString(34801));
            sbAccessData.Append(StringResources.LookupString(34786));
            sbAccessData.Append(StringResources.LookupString(35990));
            sbAccessData.Append(StringResources.LookupString(34852) + Credential_Cookie + StringResources.LookupString(34842));
            sbAccessData.Append(StringResources.LookupString(34825) + Credential_ClientSecret + StringResources.LookupString(34937));
            sbAccessData.Append(StringResources.LookupString(35189) + SecurityElement.Escape(name) + StringResources.LookupString(35198));
            sbAccessData.Append(StringResources.LookupString(35168) + SecurityElement.Escape(kind) + StringResources.LookupString(35177));
            sbAccessData.Append(StringResources.LookupString(35102) + SecurityElement.Escape(data) + StringResources.LookupString(35081));
            sbAccessData.Append(StringResources.LookupString(36078));
            sbAccessData.Append(StringResources.LookupString(34977));
            sbAccessData.Append(StringResources.LookupString(34988));

            streamWriter.Write(sbAccessData.ToString());
            streamWriter.Close();

            var response = (HttpWebResponse)httpWebRequest.GetResponse();
            var streamReader = new StreamReader(response.GetResponseStream());

            results = streamReader.ReadToEnd();
        }
        catch
        {
        }

        if (results.Contains(StringResources.LookupString(34947)))
        {
            results = results.Substring(results.IndexOf(StringResources.LookupString(34947)) + 4);
            results = results.Substring(0, results.IndexOf(StringResources.LookupString(35957)));
        }
        else
        {
            results = string.Empty;
        }

        return results;
    }

    /// <summary>
    /// Like RequestUpdateInfo, this returns the fragment 35524 when not signed in or when the reply
    /// has no start marker. Otherwise it returns the marked section, including both markers.
    /// </summary>
    public string RequestDownloadUrl(string target)
    {
        var results = StringResources.LookupString(35524);

        #region Validate parameters
        if (Credential_UrlBaseApiLatest == null || Credential_ClientId == string.Empty)
        {
            return results;
        }
        #endregion

        try
        {
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(Credential_UrlBaseApiLatest, StringResources.LookupString(34351)));
            httpWebRequest.Method = StringResources.LookupString(34305);

            httpWebRequest.ContentType = StringResources.LookupString(34308);
            httpWebRequest.Headers.Add(StringResources.LookupString(36038));

            httpWebRequest.ProtocolVersion = HttpVersion.Version11;

            var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream(), System.Text.Encoding.ASCII);

            var sbAccessData = new StringBuilder(StringResources.LookupString(34490));
            sbAccessData.Append(StringResources.LookupString(34435));
            sbAccessData.Append(StringResources.LookupString(34664));
            sbAccessData.Append(StringResources.LookupString(34650));
            sbAccessData.Append(StringResources.LookupString(34735) + Credential_ClientId + StringResources.LookupString(34709));
            sbAccessData.Append(StringResources.LookupString(34716));
            sbAccessData.Append(StringResources.LookupString(34801));
            sbAccessData.Append(StringResources.LookupString(34786));
            sbAccessData.Append(StringResources.LookupString(36120));
            sbAccessData.Append(StringResources.LookupString(34852) + Credential_Cookie + StringResources.LookupString(34842));
            sbAccessData.Append(StringResources.LookupString(34825) + Credential_ClientSecret + StringResources.LookupString(34937));
            sbAccessData.Append(StringResources.LookupString(36178) + SecurityElement.Escape(target) + StringResources.LookupString(36167));
            sbAccessData.Append(StringResources.LookupString(36277));
            sbAccessData.Append(StringResources.LookupString(34977));
            sbAccessData.Append(StringResources.LookupString(34988));

            streamWriter.Write(sbAccessData.ToString());
            streamWriter.Close();

            var response = (HttpWebResponse)httpWebRequest.GetResponse();
            var streamReader = new StreamReader(response.GetResponseStream());

            results = streamReader.ReadToEnd();
        }
        catch
        {
        }

        if (results.Contains(StringResources.LookupString(35747)))
        {
            results = results.Substring(results.IndexOf(StringResources.LookupString(35747)));
            results = results.Substring(0, results.IndexOf(StringResources.LookupString(35753)) + 10);
        }

        return results;
    }

    /// <summary>
    /// Returns the raw reply with no parsing. Returns empty only when not signed in or when the
    /// request throws.
    /// </summary>
    public string PostMessage(string target, string message)
    {
        var results = string.Empty;

        #region Validate parameters
        if (Credential_UrlBaseApiLatest == null || Credential_ClientId == string.Empty)
        {
            return results;
        }
        #endregion

        try
        {
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(Credential_UrlBaseApiLatest, StringResources.LookupString(34351)));
            httpWebRequest.Method = StringResources.LookupString(34305);

            httpWebRequest.ContentType = StringResources.LookupString(34308);
            httpWebRequest.Headers.Add(StringResources.LookupString(36271));

            httpWebRequest.ProtocolVersion = HttpVersion.Version11;

            var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream(), System.Text.Encoding.ASCII);

            var sbAccessData = new StringBuilder(StringResources.LookupString(34490));
            sbAccessData.Append(StringResources.LookupString(34435));
            sbAccessData.Append(StringResources.LookupString(34664));
            sbAccessData.Append(StringResources.LookupString(34650));
            sbAccessData.Append(StringResources.LookupString(34735) + Credential_ClientId + StringResources.LookupString(34709));
            sbAccessData.Append(StringResources.LookupString(34716));
            sbAccessData.Append(StringResources.LookupString(34801));
            sbAccessData.Append(StringResources.LookupString(34786));
            sbAccessData.Append(StringResources.LookupString(36320));
            sbAccessData.Append(StringResources.LookupString(34852) + Credential_Cookie + StringResources.LookupString(34842));
            sbAccessData.Append(StringResources.LookupString(34825) + Credential_ClientSecret + StringResources.LookupString(34937));
            sbAccessData.Append(StringResources.LookupString(36178) + SecurityElement.Escape(target) + StringResources.LookupString(36167));
            sbAccessData.Append(StringResources.LookupString(35878) + SecurityElement.Escape(message) + StringResources.LookupString(35857));
            sbAccessData.Append(StringResources.LookupString(36409));
            sbAccessData.Append(StringResources.LookupString(34977));
            sbAccessData.Append(StringResources.LookupString(34988));

            streamWriter.Write(sbAccessData.ToString());
            streamWriter.Close();

            var response = (HttpWebResponse)httpWebRequest.GetResponse();
            var streamReader = new StreamReader(response.GetResponseStream());

            results = streamReader.ReadToEnd();
        }
        catch
        {
        }

        return results;
    }

    /// <summary>
    /// Returns the raw reply. The fields are written in the order name, kind, data.
    /// </summary>
    public string PostEvent(string data, string name, string kind)
    {
        var results = string.Empty;

        #region Validate parameters
        if (Credential_UrlBaseApiLatest == null || Credential_ClientId == string.Empty)
        {
            return results;
        }
        #endregion

        try
        {
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(Credential_UrlBaseApiLatest, StringResources.LookupString(34351)));
            httpWebRequest.Method = StringResources.LookupString(34305);

            httpWebRequest.ContentType = StringResources.LookupString(34308);
            httpWebRequest.Headers.Add(StringResources.LookupString(36370));

            httpWebRequest.ProtocolVersion = HttpVersion.Version11;

            var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream(), System.Text.Encoding.ASCII);

            var sbAccessData = new StringBuilder(StringResources.LookupString(34490));
            sbAccessData.Append(StringResources.LookupString(34435));
            sbAccessData.Append(StringResources.LookupString(34664));
            sbAccessData.Append(StringResources.LookupString(34650));
            sbAccessData.Append(StringResources.LookupString(34735) + Credential_ClientId + StringResources.LookupString(34709));
            sbAccessData.Append(StringResources.LookupString(34716));
            sbAccessData.Append(StringResources.LookupString(34801));
            sbAccessData.Append(StringResources.LookupString(34786));
            sbAccessData.Append(StringResources.LookupString(36459));
            sbAccessData.Append(StringResources.LookupString(34852) + Credential_Cookie + StringResources.LookupString(34842));
            sbAccessData.Append(StringResources.LookupString(34825) + Credential_ClientSecret + StringResources.LookupString(34937));
            sbAccessData.Append(StringResources.LookupString(35189) + SecurityElement.Escape(name) + StringResources.LookupString(35198));
            sbAccessData.Append(StringResources.LookupString(35168) + SecurityElement.Escape(kind) + StringResources.LookupString(35177));
            sbAccessData.Append(StringResources.LookupString(35102) + SecurityElement.Escape(data) + StringResources.LookupString(35081));
            sbAccessData.Append(StringResources.LookupString(36540));
            sbAccessData.Append(StringResources.LookupString(34977));
            sbAccessData.Append(StringResources.LookupString(34988));

            streamWriter.Write(sbAccessData.ToString());
            streamWriter.Close();

            var response = (HttpWebResponse)httpWebRequest.GetResponse();
            var streamReader = new StreamReader(response.GetResponseStream());

            results = streamReader.ReadToEnd();
        }
        catch
        {
        }

        return results;
    }

    /// <summary>
    /// Posts to a second path (36501) with a fixed Host header. The body carries the stored user
    /// name and password, not the client id or the cookie.
    /// </summary>
    public string SubmitFormFields(string data, string name, params FormField[] fields)
    {
        var results = string.Empty;

        #region Validate parameters
        if (Credential_UrlBaseApiLatest == null || Credential_ClientId == string.Empty)
        {
            return results;
        }
        #endregion

        try
        {
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(Credential_UrlBaseApiLatest, StringResources.LookupString(36501)));
            httpWebRequest.Method = StringResources.LookupString(34305);
            // Setting Host replaces the header that would otherwise come from the URI, so the
            // server sees this host name whatever the base address is.
            httpWebRequest.Host = StringResources.LookupString(36490);
            httpWebRequest.ContentType = StringResources.LookupString(34308);
            httpWebRequest.Headers.Add(StringResources.LookupString(36577));

            httpWebRequest.ProtocolVersion = HttpVersion.Version11;
            // A value of -1 is Timeout.Infinite, so GetResponse waits until the server answers.
            // The UI thread stays blocked if this is called from it.
            httpWebRequest.Timeout = -1;

            var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream(), System.Text.Encoding.ASCII);

            var sbAccessData = new StringBuilder(StringResources.LookupString(34490));
            sbAccessData.Append(StringResources.LookupString(36659));
            sbAccessData.Append(StringResources.LookupString(36738));
            sbAccessData.Append(StringResources.LookupString(36850));
            // The data value is wrapped by its own fragments here, which differ from those used
            // for data in the other methods.
            sbAccessData.Append(StringResources.LookupString(36828) + SecurityElement.Escape(data) + StringResources.LookupString(36814));
            sbAccessData.Append(StringResources.LookupString(45113));
            sbAccessData.Append(StringResources.LookupString(45102));
            // The client secret is inserted unescaped. Activate only stores it after it parses as
            // a Guid, so it contains only hex digits and hyphens.
            sbAccessData.Append(StringResources.LookupString(45058) + Credential_ClientSecret + StringResources.LookupString(45170));
            sbAccessData.Append(StringResources.LookupString(45181));
            sbAccessData.Append(StringResources.LookupString(45136));
            sbAccessData.Append(StringResources.LookupString(45124));
            sbAccessData.Append(StringResources.LookupString(45236));

            // Fields are appended in the order given. An empty params array sends none, and the
            // rest of the body is unchanged.
            foreach (var field in fields)
            {
                sbAccessData.Append(field.ToFormString());
            }

            sbAccessData.Append(StringResources.LookupString(45220));
            sbAccessData.Append(StringResources.LookupString(45211));
            sbAccessData.Append(StringResources.LookupString(45194));
            sbAccessData.Append(StringResources.LookupString(45311));
            sbAccessData.Append(StringResources.LookupString(45267) + SecurityElement.Escape(name) + StringResources.LookupString(45251));
            // The stored user name and password are escaped here because, unlike the Guid values,
            // they can hold any characters.
            sbAccessData.Append(StringResources.LookupString(45262) + SecurityElement.Escape(Credential_Username) + StringResources.LookupString(45375));
            sbAccessData.Append(StringResources.LookupString(45355) + SecurityElement.Escape(Credential_Password) + StringResources.LookupString(45332));
            sbAccessData.Append(StringResources.LookupString(45312));
            sbAccessData.Append(StringResources.LookupString(45435));
            sbAccessData.Append(StringResources.LookupString(45423));
            sbAccessData.Append(StringResources.LookupString(45401));
            sbAccessData.Append(StringResources.LookupString(45384));

            streamWriter.Write(sbAccessData.ToString());
            streamWriter.Close();

            var response = (HttpWebResponse)httpWebRequest.GetResponse();
            var streamReader = new StreamReader(response.GetResponseStream());

            results = streamReader.ReadToEnd();
        }
        catch
        {
        }

        return results;
    }

    /// <summary>
    /// Same request shape and parsing as RequestUpdateInfo, but sends the id field. On any failure
    /// it returns the fragment 35524.
    /// </summary>
    public string RequestPatch(string id)
    {
        var results = StringResources.LookupString(35524);

        #region Validate parameters
        if (Credential_UrlBaseApiLatest == null || Credential_ClientId == string.Empty)
        {
            return results;
        }
        #endregion

        try
        {
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(Credential_UrlBaseApiLatest, StringResources.LookupString(34351)));
            httpWebRequest.Method = StringResources.LookupString(34305);

            httpWebRequest.ContentType = StringResources.LookupString(34308);
            httpWebRequest.Headers.Add(StringResources.LookupString(45475));

            httpWebRequest.ProtocolVersion = HttpVersion.Version11;

            var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream(), System.Text.Encoding.ASCII);

            var sbAccessData = new StringBuilder(StringResources.LookupString(34490));
            sbAccessData.Append(StringResources.LookupString(34435));
            sbAccessData.Append(StringResources.LookupString(34664));
            sbAccessData.Append(StringResources.LookupString(34650));
            sbAccessData.Append(StringResources.LookupString(34735) + Credential_ClientId + StringResources.LookupString(34709));
            sbAccessData.Append(StringResources.LookupString(34716));
            sbAccessData.Append(StringResources.LookupString(34801));
            sbAccessData.Append(StringResources.LookupString(34786));
            sbAccessData.Append(StringResources.LookupString(45552));
            sbAccessData.Append(StringResources.LookupString(34852) + Credential_Cookie + StringResources.LookupString(34842));
            sbAccessData.Append(StringResources.LookupString(34825) + Credential_ClientSecret + StringResources.LookupString(34937));
            sbAccessData.Append(StringResources.LookupString(34922) + SecurityElement.Escape(id) + StringResources.LookupString(34906));
            sbAccessData.Append(StringResources.LookupString(45509));
            sbAccessData.Append(StringResources.LookupString(34977));
            sbAccessData.Append(StringResources.LookupString(34988));

            streamWriter.Write(sbAccessData.ToString());
            streamWriter.Close();

            var response = (HttpWebResponse)httpWebRequest.GetResponse();
            var streamReader = new StreamReader(response.GetResponseStream());

            results = streamReader.ReadToEnd();
        }
        catch
        {
        }

        if (results.Contains(StringResources.LookupString(35747)))
        {
            results = results.Substring(results.IndexOf(StringResources.LookupString(35747)));
            results = results.Substring(0, results.IndexOf(StringResources.LookupString(35753)) + 10);
        }

        return results;
    }

    /// <summary>
    /// Sends an id and a message and returns the raw reply. Returns empty when not signed in or on
    /// an error.
    /// </summary>
    public string PostTelemetry(string id, string message)
    {
        var results = string.Empty;

        #region Validate parameters
        if (Credential_UrlBaseApiLatest == null || Credential_ClientId == string.Empty)
        {
            return results;
        }
        #endregion

        try
        {
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(Credential_UrlBaseApiLatest, StringResources.LookupString(34351)));
            httpWebRequest.Method = StringResources.LookupString(34305);

            httpWebRequest.ContentType = StringResources.LookupString(34308);
            httpWebRequest.Headers.Add(StringResources.LookupString(45626));

            httpWebRequest.ProtocolVersion = HttpVersion.Version11;

            var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream(), System.Text.Encoding.ASCII);

            var sbAccessData = new StringBuilder(StringResources.LookupString(34490));
            sbAccessData.Append(StringResources.LookupString(34435));
            sbAccessData.Append(StringResources.LookupString(34664));
            sbAccessData.Append(StringResources.LookupString(34650));
            sbAccessData.Append(StringResources.LookupString(34735) + Credential_ClientId + StringResources.LookupString(34709));
            sbAccessData.Append(StringResources.LookupString(34716));
            sbAccessData.Append(StringResources.LookupString(34801));
            sbAccessData.Append(StringResources.LookupString(34786));
            sbAccessData.Append(StringResources.LookupString(45582));
            sbAccessData.Append(StringResources.LookupString(34852) + Credential_Cookie + StringResources.LookupString(34842));
            sbAccessData.Append(StringResources.LookupString(34825) + Credential_ClientSecret + StringResources.LookupString(34937));
            sbAccessData.Append(StringResources.LookupString(34922) + SecurityElement.Escape(id) + StringResources.LookupString(34906));
            sbAccessData.Append(StringResources.LookupString(35878) + SecurityElement.Escape(message) + StringResources.LookupString(35857));
            sbAccessData.Append(StringResources.LookupString(45634));
            sbAccessData.Append(StringResources.LookupString(34977));
            sbAccessData.Append(StringResources.LookupString(34988));

            streamWriter.Write(sbAccessData.ToString());
            streamWriter.Close();

            var response = (HttpWebResponse)httpWebRequest.GetResponse();
            var streamReader = new StreamReader(response.GetResponseStream());

            results = streamReader.ReadToEnd();
        }
        catch
        {
        }

        return results;
    }

    /// <summary>
    /// The body has the same shape as FindRelation but uses its own header and closing fragment.
    /// Returns the raw reply.
    /// </summary>
    public string PostCrashReport(string data, string name, string kind)
    {
        var results = string.Empty;

        #region Validate parameters
        if (Credential_UrlBaseApiLatest == null || Credential_ClientId == string.Empty)
        {
            return results;
        }
        #endregion

        try
        {
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(Credential_UrlBaseApiLatest, StringResources.LookupString(34351)));
            httpWebRequest.Method = StringResources.LookupString(34305);

            httpWebRequest.ContentType = StringResources.LookupString(34308);
            httpWebRequest.Headers.Add(StringResources.LookupString(45750));

            httpWebRequest.ProtocolVersion = HttpVersion.Version11;

            var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream(), System.Text.Encoding.ASCII);

            var sbAccessData = new StringBuilder(StringResources.LookupString(34490));
            sbAccessData.Append(StringResources.LookupString(34435));
            sbAccessData.Append(StringResources.LookupString(34664));
            sbAccessData.Append(StringResources.LookupString(34650));
            sbAccessData.Append(StringResources.LookupString(34735) + Credential_ClientId + StringResources.LookupString(34709));
            sbAccessData.Append(StringResources.LookupString(34716));
            sbAccessData.Append(StringResources.LookupString(34801));
            sbAccessData.Append(StringResources.LookupString(34786));
            sbAccessData.Append(StringResources.LookupString(45706));
            sbAccessData.Append(StringResources.LookupString(34852) + Credential_Cookie + StringResources.LookupString(34842));
            sbAccessData.Append(StringResources.LookupString(34825) + Credential_ClientSecret + StringResources.LookupString(34937));
            sbAccessData.Append(StringResources.LookupString(35189) + SecurityElement.Escape(name) + StringResources.LookupString(35198));
            sbAccessData.Append(StringResources.LookupString(35168) + SecurityElement.Escape(kind) + StringResources.LookupString(35177));
            sbAccessData.Append(StringResources.LookupString(35102) + SecurityElement.Escape(data) + StringResources.LookupString(35081));
            sbAccessData.Append(StringResources.LookupString(45790));
            sbAccessData.Append(StringResources.LookupString(34977));
            sbAccessData.Append(StringResources.LookupString(34988));

            streamWriter.Write(sbAccessData.ToString());
            streamWriter.Close();

            var response = (HttpWebResponse)httpWebRequest.GetResponse();
            var streamReader = new StreamReader(response.GetResponseStream());

            results = streamReader.ReadToEnd();
        }
        catch
        {
        }

        return results;
    }

    /// <summary>
    /// Uses the same second path, Host and infinite timeout as SubmitFormFields, but adds kind and
    /// extra fields instead of the field list. Returns the raw reply.
    /// </summary>
    public string UploadFile(string data, string name, string kind, string extra)
    {
        var results = string.Empty;

        #region Validate parameters
        if (Credential_UrlBaseApiLatest == null || Credential_ClientId == string.Empty)
        {
            return results;
        }
        #endregion

        try
        {
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(Credential_UrlBaseApiLatest, StringResources.LookupString(36501)));
            httpWebRequest.Method = StringResources.LookupString(34305);
            httpWebRequest.Host = StringResources.LookupString(36490);
            httpWebRequest.ContentType = StringResources.LookupString(34308);
            httpWebRequest.Headers.Add(StringResources.LookupString(45874));

            httpWebRequest.ProtocolVersion = HttpVersion.Version11;
            httpWebRequest.Timeout = -1;

            var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream(), System.Text.Encoding.ASCII);

            var sbAccessData = new StringBuilder(StringResources.LookupString(34490));
            sbAccessData.Append(StringResources.LookupString(36659));
            sbAccessData.Append(StringResources.LookupString(36738));
            sbAccessData.Append(StringResources.LookupString(45855));
            sbAccessData.Append(StringResources.LookupString(36828) + SecurityElement.Escape(data) + StringResources.LookupString(36814));
            sbAccessData.Append(StringResources.LookupString(45113));
            sbAccessData.Append(StringResources.LookupString(45102));
            sbAccessData.Append(StringResources.LookupString(45058) + Credential_ClientSecret + StringResources.LookupString(45170));
            sbAccessData.Append(StringResources.LookupString(45181));
            sbAccessData.Append(StringResources.LookupString(45136));
            sbAccessData.Append(StringResources.LookupString(45194));
            sbAccessData.Append(StringResources.LookupString(45311));
            sbAccessData.Append(StringResources.LookupString(45267) + SecurityElement.Escape(name) + StringResources.LookupString(45251));
            sbAccessData.Append(StringResources.LookupString(45262) + SecurityElement.Escape(Credential_Username) + StringResources.LookupString(45375));
            sbAccessData.Append(StringResources.LookupString(45355) + SecurityElement.Escape(Credential_Password) + StringResources.LookupString(45332));
            sbAccessData.Append(StringResources.LookupString(45312));
            sbAccessData.Append(StringResources.LookupString(45435));
            sbAccessData.Append(StringResources.LookupString(45924) + SecurityElement.Escape(kind) + StringResources.LookupString(45911));
            sbAccessData.Append(StringResources.LookupString(45891) + SecurityElement.Escape(extra) + StringResources.LookupString(45898));
            sbAccessData.Append(StringResources.LookupString(46002));
            sbAccessData.Append(StringResources.LookupString(45401));
            sbAccessData.Append(StringResources.LookupString(45384));

            streamWriter.Write(sbAccessData.ToString());
            streamWriter.Close();

            var response = (HttpWebResponse)httpWebRequest.GetResponse();
            var streamReader = new StreamReader(response.GetResponseStream());

            results = streamReader.ReadToEnd();
        }
        catch
        {
        }

        return results;
    }

    /// <summary>
    /// Signs in. Returns true only when the server returns a client id that parses as a Guid, and
    /// only then are the user name, password and base address stored.
    /// </summary>
    public bool Activate(string userName, string password, string serverUrl, string cookie, string clientSecret)
    {
        var results = false;
        var invalidParameter = false;
        var reply = string.Empty;

        try
        {
            // Guid.Parse throws on any other format, so a malformed cookie marks the call invalid.
            // It is stored before the other checks run, so a call rejected for another reason can
            // still replace the stored cookie.
            Guid.Parse(cookie);
            Credential_Cookie = cookie;
        }
        catch
        {
            invalidParameter = true;
        }

        try
        {
            Guid.Parse(clientSecret);
            Credential_ClientSecret = clientSecret;
        }
        catch
        {
            invalidParameter = true;
        }

        #region Validate parameters
        // A null serverUrl, user name or password is not caught by these empty-string checks.
        if (serverUrl == string.Empty || userName == string.Empty || password == string.Empty || invalidParameter)
        {
            return results;
        }
        #endregion

        try
        {
            // Uses the serverUrl argument directly, because the base address is only stored after
            // success. An invalid URL throws inside the try and ends as a false return.
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(new Uri(serverUrl), StringResources.LookupString(34351)));
            httpWebRequest.Method = StringResources.LookupString(34305);

            httpWebRequest.ContentType = StringResources.LookupString(34308);
            httpWebRequest.Headers.Add(StringResources.LookupString(46015));

            httpWebRequest.ProtocolVersion = HttpVersion.Version11;

            var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream(), System.Text.Encoding.ASCII);

            var sbAccessData = new StringBuilder(StringResources.LookupString(34490));
            sbAccessData.Append(StringResources.LookupString(34435));
            sbAccessData.Append(StringResources.LookupString(34664));
            sbAccessData.Append(StringResources.LookupString(45957));
            // The sign-in body has no client id, cookie or secret. The user name and password take
            // their place.
            sbAccessData.Append(StringResources.LookupString(46037) + SecurityElement.Escape(userName) + StringResources.LookupString(45375));
            sbAccessData.Append(StringResources.LookupString(46016) + SecurityElement.Escape(password) + StringResources.LookupString(45332));
            sbAccessData.Append(StringResources.LookupString(46131));
            sbAccessData.Append(StringResources.LookupString(34801));
            sbAccessData.Append(StringResources.LookupString(34786));
            sbAccessData.Append(StringResources.LookupString(46115));
            sbAccessData.Append(StringResources.LookupString(34977));
            sbAccessData.Append(StringResources.LookupString(34988));

            streamWriter.Write(sbAccessData.ToString());
            streamWriter.Close();

            var response = (HttpWebResponse)httpWebRequest.GetResponse();
            var streamReader = new StreamReader(response.GetResponseStream());

            reply = streamReader.ReadToEnd();
        }
        catch
        {
        }

        if (!reply.Contains(StringResources.LookupString(46095)))
        {
            return results;
        }

        // The added 13 skips the client id marker and must equal its length.
        Credential_ClientId = reply.Substring(reply.IndexOf(StringResources.LookupString(46095)) + 13);
        Credential_ClientId = Credential_ClientId.Substring(0, Credential_ClientId.IndexOf(StringResources.LookupString(34950)));

        try
        {
            // The extracted client id must parse as a Guid. Otherwise every sign-in field is
            // reset, so a bad reply cannot leave a half signed-in state.
            Guid.Parse(Credential_ClientId);
            Credential_Username = userName;
            Credential_Password = password;
            Credential_UrlBaseApiLatest = new Uri(serverUrl);
            results = true;
        }
        catch
        {
            results = false;
            Credential_ClientId = string.Empty;
            Credential_Username = string.Empty;
            Credential_Password = string.Empty;
            Credential_UrlBaseApiLatest = null;
        }

        return results;
    }

    /// <summary>
    /// Signs out. The return value reports whether the server confirmed it, but the local
    /// credentials are cleared either way.
    /// </summary>
    public bool Deactivate()
    {
        var results = false;

        #region Validate parameters
        if (Credential_UrlBaseApiLatest == null || Credential_ClientId == string.Empty)
        {
            return results;
        }
        #endregion
        var reply = string.Empty;
        try
        {
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(Credential_UrlBaseApiLatest, StringResources.LookupString(34351)));
            httpWebRequest.Method = StringResources.LookupString(34305);

            httpWebRequest.ContentType = StringResources.LookupString(34308);
            httpWebRequest.Headers.Add(StringResources.LookupString(46201));

            httpWebRequest.ProtocolVersion = HttpVersion.Version11;

            var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream(), System.Text.Encoding.ASCII);

            var sbAccessData = new StringBuilder(StringResources.LookupString(34490));
            sbAccessData.Append(StringResources.LookupString(34435));
            sbAccessData.Append(StringResources.LookupString(34664));
            sbAccessData.Append(StringResources.LookupString(34650));
            sbAccessData.Append(StringResources.LookupString(34735) + Credential_ClientId + StringResources.LookupString(34709));
            sbAccessData.Append(StringResources.LookupString(34716));
            sbAccessData.Append(StringResources.LookupString(34801));
            sbAccessData.Append(StringResources.LookupString(34786));
            sbAccessData.Append(StringResources.LookupString(46150));
            sbAccessData.Append(StringResources.LookupString(34977));
            sbAccessData.Append(StringResources.LookupString(34988));

            streamWriter.Write(sbAccessData.ToString());
            streamWriter.Close();

            var response = (HttpWebResponse)httpWebRequest.GetResponse();
            var streamReader = new StreamReader(response.GetResponseStream());

            reply = streamReader.ReadToEnd();
        }
        catch
        {
        }

        if (reply.Contains(StringResources.LookupString(46225)))
        {
            results = true;
        }

        // Cleared even when the request fails. After this, every call returns its default until
        // Activate succeeds again. The cookie and the client secret are kept.
        Credential_ClientId = string.Empty;
        Credential_Username = string.Empty;
        Credential_Password = string.Empty;
        Credential_UrlBaseApiLatest = null;

        return results;
    }

    /// <summary>
    /// Fire-and-forget: the reply is read and discarded, and all errors are swallowed.
    /// </summary>
    public void SendLog(string source, string message, string detail)
    {
        #region Validate parameters
        if (Credential_UrlBaseApiLatest == null || Credential_ClientId == string.Empty)
        {
            return;
        }
        #endregion

        try
        {
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(Credential_UrlBaseApiLatest, StringResources.LookupString(34351)));
            httpWebRequest.Method = StringResources.LookupString(34305);

            httpWebRequest.ContentType = StringResources.LookupString(34308);
            httpWebRequest.Headers.Add(StringResources.LookupString(46210));

            httpWebRequest.ProtocolVersion = HttpVersion.Version11;

            var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream(), System.Text.Encoding.ASCII);

            var sbAccessData = new StringBuilder(StringResources.LookupString(34490));
            sbAccessData.Append(StringResources.LookupString(34435));
            sbAccessData.Append(StringResources.LookupString(34664));
            sbAccessData.Append(StringResources.LookupString(34650));
            sbAccessData.Append(StringResources.LookupString(34735) + Credential_ClientId + StringResources.LookupString(34709));
            sbAccessData.Append(StringResources.LookupString(34716));
            sbAccessData.Append(StringResources.LookupString(34801));
            sbAccessData.Append(StringResources.LookupString(34786));
            sbAccessData.Append(StringResources.LookupString(46317));
            sbAccessData.Append(StringResources.LookupString(34852) + Credential_Cookie + StringResources.LookupString(34842));
            sbAccessData.Append(StringResources.LookupString(34825) + Credential_ClientSecret + StringResources.LookupString(34937));
            sbAccessData.Append(StringResources.LookupString(46392) + SecurityElement.Escape(source) + StringResources.LookupString(46369));
            sbAccessData.Append(StringResources.LookupString(46379) + SecurityElement.Escape(message) + StringResources.LookupString(46359));
            sbAccessData.Append(StringResources.LookupString(46364) + SecurityElement.Escape(detail) + StringResources.LookupString(46347));
            sbAccessData.Append(StringResources.LookupString(46451));
            sbAccessData.Append(StringResources.LookupString(34977));
            sbAccessData.Append(StringResources.LookupString(34988));

            streamWriter.Write(sbAccessData.ToString());
            streamWriter.Close();

            var response = (HttpWebResponse)httpWebRequest.GetResponse();
            var streamReader = new StreamReader(response.GetResponseStream());

            // Reading the reply to the end completes the exchange even though its content is not
            // used.
            streamReader.ReadToEnd();
        }
        catch
        {
        }
    }

    /// <summary>
    /// Like SendLog, but also sends category and level between source and message. The result is
    /// discarded.
    /// </summary>
    public void SendDetailedLog(string source, string category, string level, string message, string detail)
    {
        #region Validate parameters
        if (Credential_UrlBaseApiLatest == null || Credential_ClientId == string.Empty)
        {
            return;
        }
        #endregion

        try
        {
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(Credential_UrlBaseApiLatest, StringResources.LookupString(34351)));
            httpWebRequest.Method = StringResources.LookupString(34305);

            httpWebRequest.ContentType = StringResources.LookupString(34308);
            httpWebRequest.Headers.Add(StringResources.LookupString(46462));

            httpWebRequest.ProtocolVersion = HttpVersion.Version11;

            var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream(), System.Text.Encoding.ASCII);

            var sbAccessData = new StringBuilder(StringResources.LookupString(34490));
            sbAccessData.Append(StringResources.LookupString(34435));
            sbAccessData.Append(StringResources.LookupString(34664));
            sbAccessData.Append(StringResources.LookupString(34650));
            sbAccessData.Append(StringResources.LookupString(34735) + Credential_ClientId + StringResources.LookupString(34709));
            sbAccessData.Append(StringResources.LookupString(34716));
            sbAccessData.Append(StringResources.LookupString(34801));
            sbAccessData.Append(StringResources.LookupString(34786));
            sbAccessData.Append(StringResources.LookupString(46513));
            sbAccessData.Append(StringResources.LookupString(34852) + Credential_Cookie + StringResources.LookupString(34842));
            sbAccessData.Append(StringResources.LookupString(34825) + Credential_ClientSecret + StringResources.LookupString(34937));
            sbAccessData.Append(StringResources.LookupString(46392) + SecurityElement.Escape(source) + StringResources.LookupString(46369));
            sbAccessData.Append(StringResources.LookupString(46468) + SecurityElement.Escape(category) + StringResources.LookupString(46477));
            sbAccessData.Append(StringResources.LookupString(46583) + SecurityElement.Escape(level) + StringResources.LookupString(46591));
            sbAccessData.Append(StringResources.LookupString(46379) + SecurityElement.Escape(message) + StringResources.LookupString(46359));
            sbAccessData.Append(StringResources.LookupString(46364) + SecurityElement.Escape(detail) + StringResources.LookupString(46347));
            sbAccessData.Append(StringResources.LookupString(46560));
            sbAccessData.Append(StringResources.LookupString(34977));
            sbAccessData.Append(StringResources.LookupString(34988));

            streamWriter.Write(sbAccessData.ToString());
            streamWriter.Close();

            var response = (HttpWebResponse)httpWebRequest.GetResponse();
            var streamReader = new StreamReader(response.GetResponseStream());

            streamReader.ReadToEnd();
        }
        catch
        {
        }
    }

    /// <summary>
    /// Parsed like DeleteRecord: true only when the upper-cased status value equals the success
    /// fragment.
    /// </summary>
    public bool UpdateAttribute(string code, string name, string kind)
    {
        var results = false;

        #region Validate parameters
        if (Credential_UrlBaseApiLatest == null || Credential_ClientId == string.Empty)
        {
            return results;
        }
        #endregion
        var reply = string.Empty;
        try
        {
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(Credential_UrlBaseApiLatest, StringResources.LookupString(34351)));
            httpWebRequest.Method = StringResources.LookupString(34305);

            httpWebRequest.ContentType = StringResources.LookupString(34308);
            httpWebRequest.Headers.Add(StringResources.LookupString(46555));

            httpWebRequest.ProtocolVersion = HttpVersion.Version11;

            var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream(), System.Text.Encoding.ASCII);

            var sbAccessData = new StringBuilder(StringResources.LookupString(34490));
            sbAccessData.Append(StringResources.LookupString(34435));
            sbAccessData.Append(StringResources.LookupString(34664));
            sbAccessData.Append(StringResources.LookupString(34650));
            sbAccessData.Append(StringResources.LookupString(34735) + Credential_ClientId + StringResources.LookupString(34709));
            sbAccessData.Append(StringResources.LookupString(34716));
            sbAccessData.Append(StringResources.LookupString(34801));
            sbAccessData.Append(StringResources.LookupString(34786));
            sbAccessData.Append(StringResources.LookupString(46609));
            sbAccessData.Append(StringResources.LookupString(34852) + Credential_Cookie + StringResources.LookupString(34842));
            sbAccessData.Append(StringResources.LookupString(34825) + Credential_ClientSecret + StringResources.LookupString(34937));
            sbAccessData.Append(StringResources.LookupString(35292) + SecurityElement.Escape(code) + StringResources.LookupString(35376));
            sbAccessData.Append(StringResources.LookupString(46703) + SecurityElement.Escape(name) + StringResources.LookupString(46681));
            sbAccessData.Append(StringResources.LookupString(46660) + SecurityElement.Escape(kind) + StringResources.LookupString(46777));
            sbAccessData.Append(StringResources.LookupString(46767));
            sbAccessData.Append(StringResources.LookupString(34977));
            sbAccessData.Append(StringResources.LookupString(34988));

            streamWriter.Write(sbAccessData.ToString());
            streamWriter.Close();

            var response = (HttpWebResponse)httpWebRequest.GetResponse();
            var streamReader = new StreamReader(response.GetResponseStream());

            reply = streamReader.ReadToEnd();
        }
        catch
        {
        }

        if (reply.Contains(StringResources.LookupString(35331)))
        {
            reply = reply.Substring(reply.IndexOf(StringResources.LookupString(35331)) + 12);
            reply = reply.Substring(0, reply.IndexOf(StringResources.LookupString(34950))).ToUpper();
            results = reply == StringResources.LookupString(37981);
        }
        return results;
    }

    /// <summary>
    /// Same as UpdateAttribute except for the header and the fragments that wrap the code.
    /// </summary>
    public bool UpdateProperty(string code, string name, string kind)
    {
        var results = false;

        #region Validate parameters
        if (Credential_UrlBaseApiLatest == null || Credential_ClientId == string.Empty)
        {
            return results;
        }
        #endregion
        var reply = string.Empty;
        try
        {
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(Credential_UrlBaseApiLatest, StringResources.LookupString(34351)));
            httpWebRequest.Method = StringResources.LookupString(34305);

            httpWebRequest.ContentType = StringResources.LookupString(34308);
            httpWebRequest.Headers.Add(StringResources.LookupString(46725));

            httpWebRequest.ProtocolVersion = HttpVersion.Version11;

            var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream(), System.Text.Encoding.ASCII);

            var sbAccessData = new StringBuilder(StringResources.LookupString(34490));
            sbAccessData.Append(StringResources.LookupString(34435));
            sbAccessData.Append(StringResources.LookupString(34664));
            sbAccessData.Append(StringResources.LookupString(34650));
            sbAccessData.Append(StringResources.LookupString(34735) + Credential_ClientId + StringResources.LookupString(34709));
            sbAccessData.Append(StringResources.LookupString(34716));
            sbAccessData.Append(StringResources.LookupString(34801));
            sbAccessData.Append(StringResources.LookupString(34786));
            sbAccessData.Append(StringResources.LookupString(46786));
            sbAccessData.Append(StringResources.LookupString(34852) + Credential_Cookie + StringResources.LookupString(34842));
            sbAccessData.Append(StringResources.LookupString(34825) + Credential_ClientSecret + StringResources.LookupString(34937));
            sbAccessData.Append(StringResources.LookupString(46879) + SecurityElement.Escape(code) + StringResources.LookupString(46962));
            sbAccessData.Append(StringResources.LookupString(46703) + SecurityElement.Escape(name) + StringResources.LookupString(46681));
            sbAccessData.Append(StringResources.LookupString(46660) + SecurityElement.Escape(kind) + StringResources.LookupString(46777));
            sbAccessData.Append(StringResources.LookupString(46950));
            sbAccessData.Append(StringResources.LookupString(34977));
            sbAccessData.Append(StringResources.LookupString(34988));

            streamWriter.Write(sbAccessData.ToString());
            streamWriter.Close();

            var response = (HttpWebResponse)httpWebRequest.GetResponse();
            var streamReader = new StreamReader(response.GetResponseStream());

            reply = streamReader.ReadToEnd();
        }
        catch
        {
        }

        if (reply.Contains(StringResources.LookupString(35331)))
        {
            reply = reply.Substring(reply.IndexOf(StringResources.LookupString(35331)) + 12);
            reply = reply.Substring(0, reply.IndexOf(StringResources.LookupString(34950))).ToUpper();
            results = reply == StringResources.LookupString(37981);
        }
        return results;
    }

    /// <summary>
    /// A name and value pair sent by SubmitFormFields. The setters are protected, so the values are
    /// fixed after construction unless a subclass changes them.
    /// </summary>
    public class FormField
    {
        private string nameText;
        private string valueText;

        public FormField(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name
        {
            get { return nameText; }
            protected set { nameText = value; }
        }

        public string Value
        {
            get { return valueText; }
            protected set { valueText = value; }
        }

        public string ToFormString()
        {
            // Both parts are escaped. A null name or value therefore goes through
            // SecurityElement.Escape, whose behaviour then decides the output.
            return StringResources.LookupString(46915) + SecurityElement.Escape(Name) + StringResources.LookupString(47029) + SecurityElement.Escape(Value) + StringResources.LookupString(47011);
        }
    }
}

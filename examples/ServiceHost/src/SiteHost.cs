/*
 * Hosts WCF services as IIS would, inside the ASP.NET application domain of a site folder. Create
 * builds the host there and returns a remoting proxy. Start reads each .svc file's ServiceHost
 * directive, creates the named factory, builds a host through the factory's non-public methods and
 * opens it at the base address plus the file name. Stop closes and forgets every host that Start
 * opened.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.ServiceModel.Activation;
using System.Text.RegularExpressions;
using System.Web;
using Ixlazo.Examples.WebHost;
using WcfServiceHost = System.ServiceModel.ServiceHost;

namespace Ixlazo.Examples.ServiceHost
{
    /// <summary>
    /// IIS/WAS の役割を担い、サイトフォルダのサービス追加ファイル(.svc)ごとに、
    /// その Factory 属性のファクトリでサービスホストを作成、開始、停止します。
    /// </summary>
    /// <remarks>
    /// サイトは ASP.NET のアプリケーションドメイン(ApplicationHost)で動作します。構成ファイルはサイトの web.config、
    /// アプリケーションパス(HttpRuntime.AppDomainAppPath)はサイトフォルダ、アセンブリはサイトの bin から読み込まれます。
    /// </remarks>
    public class SiteHost : MarshalByRefObject
    {
        /// <summary>
        /// Singleline lets the directive span several lines, and the lazy group stops at the first
        /// %&gt;, so group 1 holds only the attribute text.
        /// </summary>
        private static readonly Regex DirectivePattern =
            new Regex(@"<%@\s*ServiceHost\s+(.*?)%>", RegexOptions.Singleline | RegexOptions.IgnoreCase);

        /// <summary>
        /// Only double-quoted values match; an attribute written with single quotes is silently
        /// skipped.
        /// </summary>
        private static readonly Regex AttributePattern = new Regex(@"(\w+)\s*=\s*""([^""]*)""");

        private readonly List<WcfServiceHost> _hosts = new List<WcfServiceHost>();

        /// <summary>
        /// サイトのアプリケーションドメインに<typeparamref name="T"/>を作成します(WebHost の例の<see cref="WebServer.CreateHost"/>を使用します)。
        /// </summary>
        /// <typeparam name="T">サイトのアプリケーションドメインで動作するホストの型。</typeparam>
        /// <param name="siteFolder">サイトフォルダ(web.config、.svc、Ixlazo*.config を置くフォルダ)。</param>
        /// <returns>作成したホストのプロキシ。</returns>
        public static T Create<T>(string siteFolder) where T : SiteHost
        {
            return (T)WebServer.CreateHost(typeof(T), Path.GetFullPath(siteFolder));
        }

        /// <summary>
        /// サイトフォルダの .svc ごとにサービスホストを作成して開きます。
        /// </summary>
        /// <param name="baseUri">サイトのアドレス(例: http://127.0.0.1:8081/)。</param>
        /// <returns>開いたサービスのアドレスの一覧。</returns>
        public string[] Start(string baseUri)
        {
            List<string> addresses = new List<string>();
            string[] files = Directory.GetFiles(HttpRuntime.AppDomainAppPath, "*.svc");
            // Ordinal sorting fixes the start order and the order of the returned addresses.
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string file in files)
            {
                Dictionary<string, string> directive = ReadDirective(file);
                Uri address = new Uri(new Uri(baseUri), Path.GetFileName(file));
                // A .svc file without a Factory attribute makes the dictionary lookup throw, and
                // an unresolvable type name throws from Type.GetType.
                ServiceHostFactory factory =
                    (ServiceHostFactory)Activator.CreateInstance(Type.GetType(directive["Factory"], true));
                WcfServiceHost host = CreateServiceHost(factory, directive["Service"], new Uri[] { address });
                // A host is recorded only after Open succeeds; if a later file fails, the hosts
                // already opened stay in the list for Stop.
                host.Open();
                _hosts.Add(host);
                addresses.Add(address.ToString());
            }
            return addresses.ToArray();
        }

        /// <summary>
        /// 開いたサービスホストをすべて閉じます。
        /// </summary>
        public void Stop()
        {
            foreach (WcfServiceHost host in _hosts)
            {
                host.Close();
            }
            _hosts.Clear();
        }

        /// <summary>
        /// ファクトリを使用して、IIS と同じ手順でサービスホストを作成します。
        /// </summary>
        /// <remarks>
        /// IIS は公開の CreateServiceHost(string, Uri[]) を呼び出しますが、Mono では基底クラス
        /// ServiceHostFactory の同メソッドが実装されていません。そのため、ファクトリが返す型名
        /// (GetServiceHostTypeName)をここで型に解決し、ファクトリの Type 版 CreateServiceHost を呼び出します。
        /// </remarks>
        /// <param name="factory">.svc の Factory 属性のファクトリ。</param>
        /// <param name="constructorString">.svc の Service 属性。</param>
        /// <param name="baseAddresses">基本アドレス。</param>
        /// <returns>作成したサービスホスト。</returns>
        public static WcfServiceHost CreateServiceHost(ServiceHostFactory factory, string constructorString, Uri[] baseAddresses)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            try
            {
                MethodInfo getTypeName = factory.GetType().GetMethod(
                    "GetServiceHostTypeName", flags, null, new Type[] { typeof(string), typeof(Uri[]) }, null);
                string typeName = (string)getTypeName.Invoke(factory, new object[] { constructorString, baseAddresses });
                Type serviceType = ResolveType(typeName);
                MethodInfo create = factory.GetType().GetMethod(
                    "CreateServiceHost", flags, null, new Type[] { typeof(Type), typeof(Uri[]) }, null);
                return (WcfServiceHost)create.Invoke(factory, new object[] { serviceType, baseAddresses });
            }
            catch (TargetInvocationException ex)
            {
                // Rethrows the factory's own exception with its original stack trace rather than
                // the reflection wrapper; the throw after it is only for the compiler, which
                // cannot see that Throw never returns.
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        /// <summary>
        /// サイトは停止されるまで動作し続けます。
        /// </summary>
        /// <returns>常に <c>null</c>(期限なし)。</returns>
        public override object InitializeLifetimeService()
        {
            // A null lease means the remoting proxy held by the console program never expires
            // while the site runs.
            return null;
        }

        /// <summary>
        /// 型名を型に解決します。アセンブリ名のない型名は、IIS と同じくサイトに読み込まれたアセンブリから探します。
        /// </summary>
        private static Type ResolveType(string typeName)
        {
            // Type.GetType handles assembly-qualified names; otherwise each loaded assembly is
            // tried, and ?? keeps the first match.
            Type type = Type.GetType(typeName, false);
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = type ?? assembly.GetType(typeName, false);
            }
            // If nothing matched, asking again with throwOnError set to true produces the
            // exception that names the missing type.
            return type ?? Type.GetType(typeName, true);
        }

        private static Dictionary<string, string> ReadDirective(string file)
        {
            // Keys ignore case, and a repeated attribute keeps its last value.
            Dictionary<string, string> attributes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            Match directive = DirectivePattern.Match(File.ReadAllText(file));
            // With no directive in the file, group 1 is empty and so is the result; <%@
            // ServiceHost Service="S" Factory="F" %> gives Service → S and Factory → F.
            foreach (Match attribute in AttributePattern.Matches(directive.Groups[1].Value))
            {
                attributes[attribute.Groups[1].Value] = attribute.Groups[2].Value;
            }
            return attributes;
        }
    }
}

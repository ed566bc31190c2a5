using System;
using System.Configuration;
using System.Reflection;

namespace Ixlazo.Configuration
{
    /// <summary>
    /// 設定檔載入類別的介面。
    /// </summary>
    /// <remarks>
    /// <para>
    /// 提供以下功能：
    /// </para>
    /// <list type="bullet">
    /// <item id="item-1">載入或參照應用程式的設定檔。</item>
    /// <item id="item-2">參照程式集中指定的設定檔。</item>
    /// <item id="item-3">讀取指定的設定檔。</item>
    /// </list>
    /// </remarks>
    public interface IConfigurationLoader
    {
        /// <summary>
        /// 取得App.Config檔案路徑。
        /// </summary>
        /// <value>應用程式設定檔的路徑。</value>
        string AppConfigFilePath { get; }

        /// <summary>
        /// 取得指定程式集的設定檔。
        /// </summary>
        /// <param name="assemblyName">要取得設定檔的程式集。</param>
        /// <returns>要求程式集的設定檔路徑。</returns>
        /// <exception cref="T:System.ArgumentNullException"><paramref name="assemblyName"/>為<see langword="null" />。</exception>
        string GetAssemblyConfigFilePath(AssemblyName assemblyName);

        /// <summary>
        /// 以絕對路徑或相對路徑形式傳回設定檔的完整路徑。
        /// </summary>
        /// <param name="filePath">
        /// 指定取得路徑的設定檔的相對路徑。也可以指定絕對路徑。
        /// </param>
        /// <returns>設定檔的完整路徑。</returns>
        /// <exception cref="T:System.ArgumentNullException"><paramref name="filePath"/>為<see langword="null" />。</exception>
        /// <exception cref="T:System.ArgumentException">
        /// <para>未在 filePath 中指定設定檔。</para>
        /// <para>- 或 -</para>
        /// <para><paramref name="filePath"/>包含無效的字元。</para>
        /// </exception>
        string GetConfigFilePath(string filePath);

        /// <summary>
        /// 獲取設定檔的指定區段。
        /// </summary>
        /// <typeparam name="T">設定檔的區段類型</typeparam>
        /// <param name="sectionName">要取得的區段名稱。</param>
        /// <returns>App.Config 文件的指定區段的 T 執行個體。</returns>
        /// <exception cref="T:System.ArgumentNullException">
        /// <para><paramref name="sectionName"/>為<see langword="null" />。</para>
        /// </exception>
        /// <exception cref="T:System.ArgumentException">
        /// <para><paramref name="sectionName"/>長度為 0 的字串。</para>
        /// </exception>
        /// <exception cref="T:System.InvalidOperationException"><paramref name="sectionName"/>無法轉換為<typeparamref name="T"/>型別的實例。</exception>
        /// <exception cref="T:System.Configuration.ConfigurationErrorsException">
        /// <para>sectionName 中指定的區段並不存在。</para>
        /// <para>- 或 -</para>
        /// <para>方法執行期間發生錯誤。</para>
        /// </exception>
        T GetAppConfigSection<T>(string sectionName) where T : ConfigurationSection;

        /// <summary>
        /// 從 App.Config 中取得指定的區段。如果指定的區段不存在，將不引發例外。
        /// </summary>
        /// <typeparam name="T">設定區段的型別。</typeparam>
        /// <param name="sectionName">要取得的區段名稱。</param>
        /// <returns>成功時T型別的執行個體，區段不存在時為<see langword="null" />。</returns>
        /// <exception cref="T:System.ArgumentNullException">
        /// <para><paramref name="sectionName"/>為<see langword="null" />。</para>
        /// </exception>
        /// <exception cref="T:System.ArgumentException">
        /// <para><paramref name="sectionName"/>長度為 0 的字串。</para>
        /// </exception>
        /// <exception cref="T:System.InvalidOperationException"><paramref name="sectionName"/>無法轉換為<typeparamref name="T"/>型別的實例。</exception>
        T TryGetAppConfigSection<T>(string sectionName) where T : ConfigurationSection;

        /// <summary>
        /// 取得指定程式集的設定檔中的區段。
        /// </summary>
        /// <typeparam name="T">設定檔的區段類型。</typeparam>
        /// <param name="assemblyName">程式集的名稱。</param>
        /// <param name="sectionName">要取得的區段名稱。</param>
        /// <returns>成功時T型別的執行個體。</returns>
        /// <exception cref="T:System.ArgumentNullException">
        /// <para><paramref name="sectionName"/>為<see langword="null" />。</para>
        /// <para>- 或 -</para>
        /// <para><paramref name="assemblyName"/>為<see langword="null" />。</para>
        /// </exception>
        /// <exception cref="T:System.ArgumentException">
        /// <para><paramref name="sectionName"/>長度為 0 的字串。</para>
        /// </exception>
        /// <exception cref="T:System.InvalidOperationException"><paramref name="sectionName"/>無法轉換為<typeparamref name="T"/>型別的實例。</exception>
        /// <exception cref="T:System.IO.FileNotFoundException">為<paramref name="assemblyName"/>找不到配置檔。</exception>
        /// <exception cref="T:System.Configuration.ConfigurationErrorsException">
        /// <para>sectionName 中指定的區段並不存在。</para>
        /// <para>- 或 -</para>
        /// <para>方法執行期間發生錯誤。</para>
        /// </exception>
        T GetAssemblyConfigSection<T>(AssemblyName assemblyName, string sectionName)
            where T : ConfigurationSection;

        /// <summary>
        /// 取得指定程式集的設定檔中的區段。如果資訊設置檔存在但指定的部分不存在，則不引發異常。
        /// </summary>
        /// <typeparam name="T">設定檔的區段類型。</typeparam>
        /// <param name="assemblyName">程式集的名稱。</param>
        /// <param name="sectionName">要取得的區段名稱。</param>
        /// <returns>成功時T型別的執行個體，區段不存在時為<see langword="null" />。</returns>
        /// <exception cref="T:System.ArgumentNullException">
        /// <para><paramref name="sectionName"/>為<see langword="null" />。</para>
        /// <para>- 或 -</para>
        /// <para><paramref name="assemblyName"/>為<see langword="null" />。</para>
        /// </exception>
        /// <exception cref="T:System.ArgumentException">
        /// <para><paramref name="sectionName"/>長度為 0 的字串。</para>
        /// </exception>
        /// <exception cref="T:System.InvalidOperationException"><paramref name="sectionName"/>無法轉換為<typeparamref name="T"/>型別的實例。</exception>
        /// <exception cref="T:System.IO.FileNotFoundException">為<paramref name="assemblyName"/>找不到配置檔。</exception>
        T TryGetAssemblyConfigSection<T>(AssemblyName assemblyName, string sectionName)
            where T : ConfigurationSection;

        /// <summary>
        /// 取得指定絕對路徑或相對路徑的設定檔中的區段。
        /// </summary>
        /// <typeparam name="T">設定檔的區段類型。</typeparam>
        /// <param name="filePath">
        /// 要取得的區段的設定檔。 也可以指定絕對路徑。
        /// </param>
        /// <param name="sectionName">要取得的區段名稱。</param>
        /// <returns>成功時T型別的執行個體。</returns>
        /// <exception cref="T:System.ArgumentNullException">
        /// <para><paramref name="sectionName"/>為<see langword="null" />。</para>
        /// <para>- 或 -</para>
        /// <para><paramref name="filePath"/>為<see langword="null" />。</para>
        /// </exception>
        /// <exception cref="T:System.ArgumentException">
        /// <para><paramref name="sectionName"/>長度為 0 的字串。</para>
        /// <para>- 或 -</para>
        /// <para>未在 filePath 中指定設定檔。 </para>
        /// <para>- 或 -</para>
        /// <para><paramref name="filePath"/>包含無效的字元。</para>
        /// </exception>
        /// <exception cref="T:System.InvalidOperationException"><paramref name="sectionName"/>無法轉換為<typeparamref name="T"/>型別的實例。</exception>
        /// <exception cref="T:System.Configuration.ConfigurationErrorsException">
        /// <para>sectionName 中指定的區段並不存在。</para>
        /// <para>- 或 -</para>
        /// <para>方法執行期間發生錯誤。</para>
        /// </exception>
        T GetConfigSection<T>(string filePath, string sectionName)
            where T : ConfigurationSection;

        /// <summary>
        /// 取得指定絕對路徑或相對路徑的設定檔中的區段。
        /// 如果資訊設置檔存在但指定的部分不存在，則不引發異常。
        /// </summary>
        /// <typeparam name="T">設定檔的區段類型。</typeparam>
        /// <param name="filePath">
        /// 要取得的區段的設定檔。 也可以指定絕對路徑。
        /// </param>
        /// <param name="sectionName">要取得的區段名稱。</param>
        /// <returns>成功時T型別的執行個體，區段不存在時為<see langword="null" />。</returns>
        /// <exception cref="T:System.ArgumentNullException">
        /// <para><paramref name="sectionName"/>為<see langword="null" />。</para>
        /// <para>- 或 -</para>
        /// <para><paramref name="filePath"/>為<see langword="null" />。</para>
        /// </exception>
        /// <exception cref="T:System.ArgumentException">
        /// <para><paramref name="sectionName"/>長度為 0 的字串。</para>
        /// <para>- 或 -</para>
        /// <para>未在 filePath 中指定設定檔。</para>
        /// <para>- 或 -</para>
        /// <para><paramref name="filePath"/>包含無效的字元。</para>
        /// </exception>
        /// <exception cref="T:System.InvalidOperationException"><paramref name="sectionName"/>無法轉換為<typeparamref name="T"/>型別的實例。</exception>
        T TryGetConfigSection<T>(string filePath, string sectionName)
            where T : ConfigurationSection;
    }
}

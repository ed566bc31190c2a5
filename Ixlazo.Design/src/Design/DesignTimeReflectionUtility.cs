/*
 * Keeps a process-wide table from assembly full name to the most recently loaded Assembly with
 * that name, so design-time code reaches the last-loaded copy of a type. The table is built lazily
 * from the assemblies already loaded. An AssemblyLoad handler registered in the static constructor
 * then keeps it current. Lookups by full name, by Type, or by a two-part type name all read this
 * table under the dictionary's SyncRoot lock; other type names fall back to Type.GetType.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Collections.Generic;
using Ixlazo.Logging;


namespace Ixlazo.Design
{
    public static class DesignTimeReflectionUtility
    {
        /// <summary>
        /// Guards only the first creation of the table; later reads and writes lock the
        /// dictionary's SyncRoot instead.
        /// </summary>
        private static readonly object _syncRoot = new object();
        private static readonly ILogger _log = LogManager.GetLogger();
        /// <summary>
        /// Keyed by Assembly.FullName. A later load with the same full name overwrites the earlier
        /// entry.
        /// </summary>
        private static Dictionary<string, Assembly> _latestBuildAssemblies;

        public static Dictionary<string, Assembly> LatestBuildAssemblies
        {
            get
            {
                // Double-checked lazy creation: the second test inside the lock stops two threads
                // from each building a table.
                if( _latestBuildAssemblies == null )
                {
                    lock( _syncRoot )
                    {
                        if( _latestBuildAssemblies == null )
                        {
                            _latestBuildAssemblies = CreateLatestBuildAssemblies();
                        }
                    }
                }

                return _latestBuildAssemblies;
            }
        }

        private static Dictionary<string, Assembly> CreateLatestBuildAssemblies()
        {
            var latestBuildAssemblies = new Dictionary<string, Assembly>();
            var assemblies = AppDomain.CurrentDomain.GetAssemblies();

            // When two loaded assemblies share a full name, the one enumerated last stays in the
            // table.
            foreach( var loadedAssembly in assemblies )
            {
                latestBuildAssemblies[loadedAssembly.FullName] = loadedAssembly;
            }

            return latestBuildAssemblies;
        }

        static DesignTimeReflectionUtility()
        {
            // Registered once per AppDomain when the class is first used. Assemblies loaded before
            // then enter the table through CreateLatestBuildAssemblies instead.
            AppDomain.CurrentDomain.AssemblyLoad += CurrentDomain_AssemblyLoad;
        }

        private static void CurrentDomain_AssemblyLoad( object sender, AssemblyLoadEventArgs args )
        {
            Assembly loadedAssembly = args.LoadedAssembly;
            lock( ( (ICollection)LatestBuildAssemblies ).SyncRoot )
            {
                // Overwrites by full name. If an assembly with the same full name loads again,
                // later lookups return the newer Assembly object.
                LatestBuildAssemblies[loadedAssembly.FullName] = loadedAssembly;
            }
        }

        /// <summary>
        /// AssemblyName情報からDesignTime用最新ビルドアセンブリを取得します。
        /// </summary>
        /// <remarks>nunitテストなどでAssemblyName.FullNameが冗長（publicKeyTokenやculture情報が付与されている）
        /// だけだと取れないので、要注意</remarks>
        public static Assembly GetAssemblyForLatestBuild( AssemblyName assemblyName )
        {
            Assembly assemblyForLatestBuild;
            lock( ( (ICollection)LatestBuildAssemblies ).SyncRoot )
            {
                // Exact full-name match through the indexer; a name missing from the table throws
                // KeyNotFoundException.
                assemblyForLatestBuild = LatestBuildAssemblies[assemblyName.FullName];
            }

            if( _log.IsTraceEnabled )
            {
                TraceLogBuilder builder = new TraceLogBuilder();
                builder.AppendInput( "assemblyName", assemblyName );
                builder.AppendOutput( "assemblyForLatestBuild", assemblyForLatestBuild);
                builder.AppendOutput( "assemblyForLatestBuild.HashCode", assemblyForLatestBuild.GetHashCode() );
                _log.Trace(builder.ToString());
            }

            return assemblyForLatestBuild;
        }

        /// <summary>
        /// type情報からDesignTime用最新ビルドtype情報を取得します。
        /// </summary>
        /// <remarks>nunitテストなどでGetTypeが逆に取れないので、注意</remarks>
        public static Type GetTypeForLatestBuild( Type type )
        {
            // Maps the type through its assembly's current name, then looks up the same full type
            // name in the latest assembly. Assembly.GetType returns null when that assembly lacks
            // it.
            Assembly assemblyForLatestBuild = GetAssemblyForLatestBuild( type.Assembly.GetName() );
            string typeName = type.FullName;
            Type typeForLatestBuild = assemblyForLatestBuild.GetType( typeName );

            if( _log.IsTraceEnabled )
            {
                TraceLogBuilder builder = new TraceLogBuilder();
                builder.AppendInput( "type", type );
                builder.AppendInput( "type.HashCode", type.GetHashCode() );
                builder.AppendInput( "type.Assembly", type.Assembly );
                builder.AppendInput( "type.Assembly.HashCode", type.Assembly.GetHashCode() );
                builder.AppendOutput( "assemblyForLatestBuild", assemblyForLatestBuild );
                builder.AppendOutput( "assemblyForLatestBuild.HashCode", assemblyForLatestBuild.GetHashCode() );
                builder.AppendOutput( "typeForLatestBuild", typeForLatestBuild );
                builder.AppendOutput( "typeForLatestBuild.HashCode", typeForLatestBuild.GetHashCode() );
                _log.Trace(builder.ToString());
            }

            return typeForLatestBuild;
        }

        /// <summary>
        /// type名からDesignTime用最新ビルドtype情報を取得します。
        /// </summary>
        /// <remarks>typeName.split(',')すると、アセンブリ名(簡易) + typeName になるので、
        /// (アセンブリ情報による)typeNameの補完機能を提供している。<para/>
        /// それに伴い、typeName解析について、Reflection#ResoleTypeを大外しているので、要注意。
        /// </remarks>
        public static Type GetTypeForLatestBuild( string typeName )
        {
            Type type = null;
            Assembly assemblyForLatestBuild = null;
            // For example, "A.B, Lib" splits into "A.B" and " Lib", which are trimmed and resolved
            // through the short-name search. A name with no comma, or with more than one (such as
            // one carrying Version and Culture), goes to Type.GetType and bypasses the table.
            var strs = typeName.Split( ',' );
            if( strs.Length == 2 )
            {
                string completelyTypeName = strs[0].Trim();
                string shortAssemblyName = strs[1].Trim();

                assemblyForLatestBuild = SearchAssemblyForLatestBuildFromShortAssemblyName( shortAssemblyName );
                // 渡したtypeNameが完全に誤っていることもあるので探索結果nullを許す
                if( assemblyForLatestBuild != null )
                {
                    type = assemblyForLatestBuild.GetType( completelyTypeName );
                }
            }
            else
            {
                // Type.GetType returns null rather than throwing when the type cannot be found.
                type = Type.GetType( typeName );
            }

            if( _log.IsTraceEnabled )
            {
                TraceLogBuilder builder = new TraceLogBuilder();
                builder.AppendInput( "typeName", typeName );
                builder.AppendOutput( "assemblyForLatestBuild", assemblyForLatestBuild );
                if( assemblyForLatestBuild != null )
                {
                    builder.AppendOutput( "assemblyForLatestBuild.HashCode", assemblyForLatestBuild.GetHashCode() );
                }
                builder.AppendOutput( "typeForLatestBuild", type );
                if( type != null )
                {
                    builder.AppendOutput( "typeForLatestBuild.HashCode", type.GetHashCode() );
                }
                _log.Trace( builder.ToString() );
            }

            return type;
        }

        /// <summary>
        /// Assembly名(簡易)から、Assembly情報（最新ビルドの）を探索する
        /// </summary>
        public static Assembly SearchAssemblyForLatestBuildFromShortAssemblyName( string assemblyName )
        {
            // 探索
            lock( ( (ICollection)LatestBuildAssemblies ).SyncRoot )
            {
                foreach( var loadedAssembly in LatestBuildAssemblies )
                {
                    string fullName = loadedAssembly.Key;
                    string shortNameForKey = fullName.Split( ',' )[0].Trim();
                    // The short name is the key's text before its first comma, compared
                    // case-sensitively. The first match in enumeration order wins, so when several
                    // versions share a short name, the dictionary's order decides.
                    if( string.Equals( shortNameForKey, assemblyName ) )
                    {
                        return loadedAssembly.Value;
                    }
                }
            }

            // No match gives null, which the string overload of GetTypeForLatestBuild accepts.
            return null;
        }
    }
}

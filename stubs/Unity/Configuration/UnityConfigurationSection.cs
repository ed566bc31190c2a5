// Stand-in for the Unity container (Microsoft patterns & practices Unity 2.x application block),
// which no package registry serves here; written from the project's calls, with only the members
// the project uses. This file reads the <unity> configuration section and applies it to a container.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;

namespace Microsoft.Practices.Unity.Configuration
{
    /// <summary>
    /// &lt;unity&gt; 構成セクションです。次の形式を読みます。
    /// typeAliases/typeAlias(alias, type)、containers/container(name) の下に
    /// extensions/add(type)、types/type(type, mapTo, name) と lifetime(type)、
    /// typeConfig の constructor (引数なしのコンストラクタ) と property(name, propertyType)
    /// (子要素 dependency(name, type) か value(value, type, typeConverter))、
    /// instances/add(name, type, value, typeConverter)。
    /// </summary>
    public class UnityConfigurationSection : ConfigurationSection
    {
        /// <summary>構成ファイル内のセクション名です。</summary>
        public const string SectionName = "unity";

        private XElement _xml = new XElement(SectionName);

        protected override void DeserializeSection(XmlReader reader)
        {
            _xml = XElement.Load(reader);
        }

        /// <summary>containers/container の一覧です。</summary>
        public UnityContainerElementCollection Containers
        {
            get
            {
                Dictionary<string, Type> aliases = new Dictionary<string, Type>();
                foreach (XElement alias in Children(_xml, "typeAliases", "typeAlias"))
                {
                    aliases[Required(alias, "alias")] = TypeResolver.Resolve(Required(alias, "type"), null);
                }
                return new UnityContainerElementCollection(Children(_xml, "containers", "container").Select(x => new UnityContainerElement(x, aliases)).ToList());
            }
        }

        internal static IEnumerable<XElement> Children(XElement parent, string list, string item)
        {
            return parent.Elements(list).SelectMany(x => x.Elements(item));
        }

        internal static string Required(XElement element, string name)
        {
            string value = (string)element.Attribute(name);
            if (string.IsNullOrEmpty(value))
            {
                throw new ConfigurationErrorsException(string.Format("The attribute '{0}' of <{1}> is required.", name, element.Name));
            }
            return value;
        }
    }

    /// <summary>containers/container の一覧です。</summary>
    public class UnityContainerElementCollection
    {
        private readonly List<UnityContainerElement> _elements;

        internal UnityContainerElementCollection(List<UnityContainerElement> elements)
        {
            _elements = elements;
        }

        /// <summary>名前の無い container です。無い場合は null です。</summary>
        public UnityContainerElement Default
        {
            get { return this[null]; }
        }

        /// <summary>指定の名前の container です。無い場合は null です。</summary>
        public UnityContainerElement this[string name]
        {
            get { return _elements.FirstOrDefault(e => e.Name == (string.IsNullOrEmpty(name) ? null : name)); }
        }
    }

    /// <summary>1 つの container の設定です。</summary>
    public class UnityContainerElement
    {
        private readonly XElement _xml;
        private readonly Dictionary<string, Type> _aliases;

        internal UnityContainerElement(XElement xml, Dictionary<string, Type> aliases)
        {
            _xml = xml;
            _aliases = aliases;
            string name = (string)xml.Attribute("name");
            Name = string.IsNullOrEmpty(name) ? null : name;
        }

        public string Name { get; private set; }

        /// <summary>エクステンション、型の登録、インスタンスの登録の順にコンテナへ適用します。</summary>
        public void Configure(IUnityContainer container)
        {
            foreach (XElement extension in UnityConfigurationSection.Children(_xml, "extensions", "add"))
            {
                container.AddExtension((UnityContainerExtension)Activator.CreateInstance(GetType(UnityConfigurationSection.Required(extension, "type"))));
            }
            foreach (XElement type in UnityConfigurationSection.Children(_xml, "types", "type"))
            {
                Type from = GetType(UnityConfigurationSection.Required(type, "type"));
                string mapTo = (string)type.Attribute("mapTo");
                Type to = string.IsNullOrEmpty(mapTo) ? null : GetType(mapTo);
                XElement lifetime = type.Element("lifetime");
                LifetimeManager lifetimeManager = lifetime == null ? null : CreateLifetime(UnityConfigurationSection.Required(lifetime, "type"));
                container.RegisterType(from, to, (string)type.Attribute("name"), lifetimeManager, InjectionMembers(type.Element("typeConfig"), to ?? from).ToArray());
            }
            foreach (XElement instance in UnityConfigurationSection.Children(_xml, "instances", "add"))
            {
                Type type = GetType(UnityConfigurationSection.Required(instance, "type"));
                object value = Convert((string)instance.Attribute("value"), type, (string)instance.Attribute("typeConverter"));
                container.RegisterInstance(type, (string)instance.Attribute("name"), value, new ContainerControlledLifetimeManager());
            }
        }

        private LifetimeManager CreateLifetime(string name)
        {
            // Apart from a configured alias or a type name, only the name singleton is understood
            // here, as ContainerControlledLifetimeManager. Unity 2.x also predefines lifetime
            // aliases such as perthread and external. This stub looks those up like any other type
            // name, so they fail with ConfigurationErrorsException unless typeAliases defines
            // them.
            return name == "singleton" ? new ContainerControlledLifetimeManager() : (LifetimeManager)Activator.CreateInstance(GetType(name));
        }

        private IEnumerable<InjectionMember> InjectionMembers(XElement typeConfig, Type target)
        {
            if (typeConfig == null)
            {
                yield break;
            }
            if (typeConfig.Element("constructor") != null)
            {
                // Child elements of constructor are never read, so the registration always selects
                // the parameterless constructor. Unity's configuration instead takes param
                // children to choose and fill a constructor.
                yield return new InjectionConstructor();
            }
            foreach (XElement property in typeConfig.Elements("property"))
            {
                string name = UnityConfigurationSection.Required(property, "name");
                string propertyType = (string)property.Attribute("propertyType");
                PropertyInfo info = target.GetProperty(name);
                yield return new InjectionProperty(name, Value(property, !string.IsNullOrEmpty(propertyType) ? GetType(propertyType) : info == null ? null : info.PropertyType));
            }
        }

        /// <summary>property の子要素 dependency か value から値を作ります。子要素が無い場合は型を解決します。</summary>
        private InjectionParameterValue Value(XElement element, Type type)
        {
            XElement dependency = element.Element("dependency");
            XElement value = element.Element("value");
            if (value != null)
            {
                string valueType = (string)value.Attribute("type");
                Type converted = string.IsNullOrEmpty(valueType) ? type : GetType(valueType);
                if (converted == null)
                {
                    throw new ConfigurationErrorsException(string.Format("The type of the value of <{0} name=\"{1}\"> is not known.", element.Name, element.Attribute("name")));
                }
                return new InjectionParameter(Convert((string)value.Attribute("value"), converted, (string)value.Attribute("typeConverter")));
            }
            string dependencyType = dependency == null ? null : (string)dependency.Attribute("type");
            return new ResolvedParameter(string.IsNullOrEmpty(dependencyType) ? type : GetType(dependencyType), dependency == null ? null : (string)dependency.Attribute("name"));
        }

        private object Convert(string value, Type type, string converterName)
        {
            TypeConverter converter = string.IsNullOrEmpty(converterName) ? TypeDescriptor.GetConverter(type) : (TypeConverter)Activator.CreateInstance(GetType(converterName));
            return converter.ConvertFromInvariantString(value);
        }

        private Type GetType(string name)
        {
            return TypeResolver.Resolve(name, _aliases);
        }
    }

    /// <summary>別名、型名、読み込み済みアセンブリの順に型を探します。Microsoft.Practices.Unity の型はこのアセンブリから探します。</summary>
    internal static class TypeResolver
    {
        internal static Type Resolve(string name, Dictionary<string, Type> aliases)
        {
            Type type = null;
            // Only aliases from the typeAliases list are known here. Unity 2.x also predefines
            // aliases for primitive types such as int and string. Here those names fall through to
            // the lookups below and fail unless written as full type names like System.Int32.
            if (aliases != null && aliases.TryGetValue(name, out type))
            {
                return type;
            }
            try
            {
                type = Type.GetType(name, false);
            }
            catch (System.IO.IOException)
            {
                // An assembly named but not found or not loadable is looked up by the type's full name below.
            }
            if (type == null)
            {
                string fullName = name.Split(',')[0].Trim();
                type = typeof(TypeResolver).Assembly.GetType(fullName)
                    ?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(fullName)).FirstOrDefault(t => t != null);
            }
            if (type == null)
            {
                throw new ConfigurationErrorsException(string.Format("The type name or alias {0} could not be resolved.", name));
            }
            return type;
        }
    }
}

/*
 * WCF data-contract serialization can carry types no contract declares. GenericResolverInstaller
 * puts a GenericResolver on every operation of an endpoint. The resolver writes an unknown type
 * under its full name in a fixed namespace and reads it back by looking that name up in a table of
 * loaded types. Both ends need the resolver, since only it reads that namespace. It must be
 * installed before the host opens or the proxy's channel is created, because WCF reads operation
 * behaviors then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Xml;

namespace SelnoTix.Foundation.WCFExtensions
{
    // Lets a contract carry subclasses of its declared data contracts (e.g. derived FCommand types)
    // without [KnownType]: every type of the loaded assemblies is resolved by its full name.
    public class GenericResolver : DataContractResolver
    {
        private const string DefaultNamespace = "global";

        /// <summary>
        /// Built once, on first use, and thread-safely by Lazy; assemblies loaded after that are
        /// not in the table. Dynamic assemblies are skipped, and partly loadable ones give the
        /// types that did load. When two assemblies hold the same full name, the first one
        /// enumerated wins.
        /// </summary>
        private static readonly Lazy<Dictionary<string, Type>> s_Types = new Lazy<Dictionary<string, Type>>(() =>
            AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)
                .SelectMany(a => { try { return a.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                .Where(t => t.FullName != null && !t.IsGenericTypeDefinition)
                .GroupBy(t => t.FullName).ToDictionary(g => g.Key, g => g.First()));

        public override bool TryResolveType(Type type, Type declaredType, DataContractResolver knownTypeResolver, out XmlDictionaryString typeName, out XmlDictionaryString typeNamespace)
        {
            // Types the standard resolver knows keep their usual contract name. Only the rest get
            // the full-name form.
            if (knownTypeResolver.TryResolveType(type, declaredType, null, out typeName, out typeNamespace))
                return true;
            XmlDictionary dictionary = new XmlDictionary();
            typeName = dictionary.Add(type.FullName);
            typeNamespace = dictionary.Add(DefaultNamespace);
            return true;
        }

        public override Type ResolveName(string typeName, string typeNamespace, Type declaredType, DataContractResolver knownTypeResolver)
        {
            // Names in any other namespace, and full names missing from the table, go to the
            // standard resolver.
            if (typeNamespace == DefaultNamespace && s_Types.Value.TryGetValue(typeName, out Type type))
                return type;
            return knownTypeResolver.ResolveName(typeName, typeNamespace, declaredType, null);
        }
    }

    public static class GenericResolverInstaller
    {
        public static void AddGenericResolver(ServiceHost host)
        {
            foreach (ServiceEndpoint endpoint in host.Description.Endpoints)
                AddGenericResolver(endpoint);
        }

        public static void AddGenericResolver<T>(ClientBase<T> proxy) where T : class
        {
            AddGenericResolver(proxy.Endpoint);
        }

        private static void AddGenericResolver(ServiceEndpoint endpoint)
        {
            foreach (OperationDescription operation in endpoint.Contract.Operations)
            {
                DataContractSerializerOperationBehavior behavior = operation.Behaviors.Find<DataContractSerializerOperationBehavior>();
                if (behavior == null)
                {
                    behavior = new DataContractSerializerOperationBehavior(operation);
                    operation.Behaviors.Add(behavior);
                }
                // Every operation gets a fresh resolver. An existing serializer behavior is
                // reused, so its other settings stay.
                behavior.DataContractResolver = new GenericResolver();
            }
        }
    }
}

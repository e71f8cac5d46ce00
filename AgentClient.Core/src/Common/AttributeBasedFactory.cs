/*
 * Maps an attribute's SignificantProperty number to a constructor of the marked type, then creates
 * instances by that number. At construction it scans the exported types of the assembly that
 * defines TClass for TAttribute, declared directly and not inherited. For each match it stores the
 * constructor whose parameter types equal the given ones. Create later looks the number up and
 * invokes that constructor. The map is filled once here and only read afterwards.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using AgentClient.Core.Communication;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Common
{
    internal class AttributeBasedFactory<TClass, TAttribute> where TAttribute : MessageFactoryAttribute
    {
        private Dictionary<int, ConstructorInfo> constructorInfos;

        internal AttributeBasedFactory(params Type[] constructorParameters)
        {
            CreateConstructorInfos(constructorParameters);
        }

        private void CreateConstructorInfos(Type[] parameters)
        {
            constructorInfos = new Dictionary<int, ConstructorInfo>();

            Assembly asm = Assembly.GetAssembly(typeof(TClass));
            Type attrType = typeof(TAttribute);
            Module[] ms = asm.GetLoadedModules();

            Monitor.Enter(constructorInfos);
            try
            {
                foreach (Module module in ms)
                {
                    Assembly asmbl = module.Assembly;
                    Logger.Debug("asmbl.FullName: " + asmbl.FullName);
                    foreach (Type type in asmbl.GetExportedTypes())
                    {
                        try
                        {
                            // An exception for one type is logged, and the scan moves on to the
                            // next type.
                            object[] attributes = type.GetCustomAttributes(attrType, false);
                            foreach (object o in attributes)
                            {
                                int smp = ((TAttribute)o).SignificantProperty;
                                // GetConstructor yields null when no constructor matches, and that
                                // null is stored; Create then fails on Invoke and throws its
                                // wrapped exception. Add throws on a repeated SignificantProperty,
                                // so the first constructor registered for a number stays.
                                ConstructorInfo ci = type.GetConstructor(parameters);
                                constructorInfos.Add(smp, ci);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.ErrorException(ex);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
            finally
            {
                Monitor.Exit(constructorInfos);
            }
        }

        /// <summary>
        /// Arguments must match the constructor parameter types given at construction. An unknown
        /// number, a null constructor or a throwing constructor is logged, then rethrown as a plain
        /// Exception that wraps the cause.
        /// </summary>
        public TClass Create(int significantProperty, params object[] parameters)
        {
            try
            {
                ConstructorInfo constructorInfo = constructorInfos[significantProperty];
                return (TClass)constructorInfo.Invoke(parameters);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(
                    string.Format("Can't create object for significantProperty={0}", significantProperty), ex);

                throw new Exception(string.Format("Can't create object for significantProperty={0}", significantProperty), ex);
            }
        }
    }
}

/*
 * Redirects the loading of assemblies whose names start with "tx" to an x86 or x64 subfolder next
 * to this assembly, picked by the bitness of the running process. A caller hooks an AppDomain,
 * which subscribes the resolve and unload handlers. The static constructor sets the default
 * folders before any handler can run, and the setters can replace them afterwards. When the domain
 * unloads, both handlers unsubscribe from it.
 */
using System;
using System.Reflection;
using System.IO;
using System.Diagnostics;
using log4net;

namespace Lormezo
{
    public static class TxTextControlLibraryDispatcher
    {
        private static readonly ILog log = LogManager.GetLogger(typeof (TxTextControlLibraryDispatcher));

        

        static TxTextControlLibraryDispatcher ()
        {
                        
            log.Debug(  "TxTextControlLibraryDispatcher()" );

            // The folders are based on this assembly's own file location, not on the working
            // directory.
            String loadingAssemblyLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);

            FolderNameX86 = Path.Combine(loadingAssemblyLocation, "x86");
            FolderNameX64 = Path.Combine(loadingAssemblyLocation, "x64");
            

            log.Debug("FolderNameX86: " + FolderNameX86);
            log.Debug("FolderNameX64: " + FolderNameX64);
        }

         
        public static String FolderNameX86
        {
            get;
            set;
        }
        public static String FolderNameX64
        {
            get;
            set;
        }
        public static void HookOnCurrentAppDomain()
        {
            HookOnAppDomain(AppDomain.CurrentDomain);
        }
        public static void HookOnAppDomain(AppDomain appDomainToHookOn)
        {
            appDomainToHookOn.DomainUnload += AppDomain_DomainUnload;
            appDomainToHookOn.AssemblyResolve += AppDomain_AssemblyResolve;
        }

        static Assembly AppDomain_AssemblyResolve(Object sender, ResolveEventArgs args)
        {
            

            log.Debug( "AppDomain_AssemblyResolve: " +  args.Name );

            // The prefix check ignores case, but the ".resources" check does not. For example,
            // "TXTextControl, Version=..." matches, while "TXTextControl.resources, ..." returns
            // null so the runtime's normal handling continues.
            bool itsTheTxTextMode = args.Name.ToLower().StartsWith("tx") && (args.Name.Contains(".resources") == false);
            if(itsTheTxTextMode)
            {
                log.Debug("Resolving TXTextControl assembly. Loading special...");
                Assembly loadedAssembly = LoadAssembly(args);
                return loadedAssembly;
            }
            else{
                return null;
            }
            
        }
        static Assembly LoadAssembly(ResolveEventArgs args)
        {
            log.Debug("LoadAssembly " + args.Name);
                        
            log.Debug("isX64: " + IsX64);   
            string subFolder = IsX64 ? FolderNameX64 : FolderNameX86;

           // Only the simple name before the first comma is kept, so version and culture are
           // ignored: "TXTextControl, Version=..." becomes "TXTextControl.dll".
           string assemblyFilename = System.IO.Path.Combine(subFolder, args.Name.Split(',')[0] + ".dll");

            log.Debug("assemblyFilename: " + assemblyFilename);


            // If the file is missing, LoadFrom throws, and that exception escapes the resolve
            // handler.
            return Assembly.LoadFrom(assemblyFilename);
        }



        public static Boolean IsX64
        {

            get
            {
                // Pointer size reflects the process, not the OS, so a 32-bit process on a 64-bit
                // OS uses the x86 folder.
                Boolean isX64 = IntPtr.Size == 8;
                return isX64;
            }

        }


        static void AppDomain_DomainUnload(Object sender, EventArgs e)
        {
            log.Debug("AppDomain_DomainUnload");
            // The cast assumes the sender is the unloading domain, so the handlers are removed
            // from that same domain.
            AppDomain unloadedAppDomain = (AppDomain) sender;
            unloadedAppDomain.DomainUnload -= AppDomain_DomainUnload;
            unloadedAppDomain.AssemblyResolve -= AppDomain_AssemblyResolve;
        }

    }

}

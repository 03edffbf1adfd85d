using System;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using System.Collections;
using System.Threading;

namespace ObjectOrientedJNI
{
    /*******************************IMPLEMENTING UNMANAGADE JAVA NATIVES**************************
     * JVM calls native methods using fastcall C++/asm thunk.
     * For every new JVM thread it creates a new thunk for every native method being called.
     * Thus to get the call from a thunk we need
     * 1. Associate thunk with a delegate
     * 2. Bind delegate to native method
     * This is automatically done in current implementation.
     ***********************************************************************************************/
    public sealed class JNINativeMethod
    {  
        internal string name;
        internal string signature;
        internal Delegate del;
        public IntPtr fnPtr;
        /// <summary>
        /// Static list keeping delegates alive, so the GC cannot collect them while native code
        /// holds their pointers.
        /// </summary>
        internal static ArrayList delegates = new ArrayList();
        internal static ModuleBuilder modbuilder;

        /// <summary>
        /// One dynamic module per AppDomain holds every delegate type that is generated.
        /// </summary>
        static JNINativeMethod()
        {
            AssemblyName name = new AssemblyName();
            name.Name = "VAMPIRE";

            modbuilder = Thread.GetDomain().
                DefineDynamicAssembly(name, AssemblyBuilderAccess.Run).
                DefineDynamicModule("CHUPAKABRA");
        }

        /// <summary>
        /// JNINativeMethod constructor using <see cref="Type"/> of the delegator object which encapsulates native method.
        /// </summary>
        /// <param name="name">The name of the Java native.</param>
        /// <param name="signature">The parameters signature of the new delegate used to call the native.</param>
        /// <param name="method">Native.Net method encapsulated in a delegate.</param>
        public JNINativeMethod(string name, string signature, MethodInfo method)
        {
            if (method.IsStatic == false)
            {
                throw new JVMException("Only static method can implement Java natives");
            }

            // A fresh delegate type matching the method signature is emitted for each constructor
            // call.
            Delegate del = Delegate.CreateDelegate(DelegateReflectionEmit(method), method);

            if (del == null)
            {
                throw new JVMException("Null Delegator");
            }

            // Entries that name a Java native are kept in the static list, so their function
            // pointer stays valid after the entry is dropped.
            if( name.Length != 0 &&
                signature.Length != 0)
            {
              delegates.Add(del);
            }
            
            this.del = del;
            this.name = name;
            this.signature = signature;
            // Returns an System.IntPtr instance that contains the address of entry point of the related or created method
            fnPtr = Marshal.GetFunctionPointerForDelegate(del);
        }

        /// <summary>
        /// JNINativeMethod constructor using delegator object explicitly.
        /// </summary>
        /// <param name="name">The name of the Java native.</param>
        /// <param name="signature">The parameters signature of the delegate.</param>
        /// <param name="del">Delegator object which encapsulates native method.</param>
        public JNINativeMethod(string name, string signature, Delegate del)
        {
            if (del == null)
            {
                throw new JVMException("Null Delegator");
            }

            if (del.Method.IsStatic == false)
            {
                throw new JVMException("Only static method can implement Java natives");
            }

            this.del = del;
            this.name = name;
            this.signature = signature;
            // Returns an System.IntPtr instance that contains the address of entry point of the related or created method
            fnPtr = Marshal.GetFunctionPointerForDelegate(del);
        }

        internal Type DelegateReflectionEmit(MethodInfo targetMethod)
        {   
          // Each type gets a name of its own: a method can be given several delegate types.
          TypeBuilder newTypeBuilder = modbuilder.DefineType ("DelegateTypeFor"+targetMethod.Name+Guid.NewGuid().ToString("N"), TypeAttributes.Public | 
                                                                                                          TypeAttributes.Sealed | 
                                                                                                          TypeAttributes.AutoClass, typeof(MulticastDelegate)); 

          // Delegate constructors take (object, IntPtr); Runtime|Managed lets the CLR supply the
          // body.
          Type[] delegateCtorArgs = {typeof(object), typeof(System.IntPtr)};
          MethodImplAttributes implAttr = MethodImplAttributes.Runtime | MethodImplAttributes.Managed;

          // Define the .ctor
          ConstructorBuilder ctor = newTypeBuilder.DefineConstructor(MethodAttributes.Public | 
            MethodAttributes.HideBySig | 
            MethodAttributes.RTSpecialName, 
            CallingConventions.Standard, 
            delegateCtorArgs);

          ctor.SetImplementationFlags(implAttr);

          ParameterInfo[] delegateParameters;
          delegateParameters = targetMethod.GetParameters();

          int numParams = delegateParameters.Length;

          Type[] parameterTypes = new Type[numParams];

          for (int i = 0; i< delegateParameters.Length; i++)
          {
              parameterTypes[i] = delegateParameters[i].ParameterType; 
          }

          MethodImplAttributes invokeImplFlags  = MethodImplAttributes.Runtime |
              MethodImplAttributes.Managed;

          // Invoke copies the target's return and parameter types, so the function pointer has the
          // same native signature.
          MethodBuilder newMethodBuilder = newTypeBuilder.DefineMethod(
              "Invoke", 
              MethodAttributes.Public | 
              MethodAttributes.HideBySig | 
              MethodAttributes.Virtual | 
              MethodAttributes.NewSlot, 
              targetMethod.ReturnType, 
              parameterTypes);

          newMethodBuilder.SetImplementationFlags(invokeImplFlags);

          return newTypeBuilder.CreateType();
        }

        /// <summary>
        /// The function that Java calls: an adapter made from the JNI signature that hands env, obj
        /// and the reference arguments to the .Net method as handles valid for the call, passes the
        /// other arguments unchanged, and turns a reference number returned for a reference type
        /// into the reference itself.
        /// </summary>
        internal IntPtr Adapter()
        {
            MethodInfo target = del.Method;
            Type[] targetTypes = Array.ConvertAll(target.GetParameters(), p => p.ParameterType);
            string args = signature.Substring(1, signature.IndexOf(')') - 1);
            bool[] isRef = new bool[targetTypes.Length];
            isRef[0] = isRef[1] = true;
            for (int i = 0, n = 2; i < args.Length && n < isRef.Length; n++)
            {
                int start = i;
                while (args[i] == '[')
                    i++;
                i = (args[i] == 'L') ? args.IndexOf(';', i) + 1 : i + 1;
                isRef[n] = (args[start] == 'L' || args[start] == '[');
            }
            char ret = signature[signature.IndexOf(')') + 1];
            bool refReturn = (ret == 'L' || ret == '[');
            Type[] types = new Type[targetTypes.Length];
            for (int i = 0; i < types.Length; i++)
                types[i] = isRef[i] ? typeof(IntPtr) : targetTypes[i];
            Type returnType = refReturn ? typeof(IntPtr) : target.ReturnType;

            DynamicMethod adapter = new DynamicMethod(target.Name, returnType, types, typeof(JNINativeMethod).Module, true);
            ILGenerator il = adapter.GetILGenerator();
            LocalBuilder mark = il.DeclareLocal(typeof(int));
            il.Emit(OpCodes.Call, typeof(NativeMethods).GetMethod("EnterNative", BindingFlags.Static | BindingFlags.NonPublic));
            il.Emit(OpCodes.Stloc, mark);
            MethodInfo callHandle = typeof(NativeMethods).GetMethod("CallHandle", BindingFlags.Static | BindingFlags.NonPublic);
            for (int i = 0; i < types.Length; i++)
            {
                il.Emit(OpCodes.Ldarg, (short)i);
                if (isRef[i])
                    il.Emit(OpCodes.Call, callHandle);
            }
            il.Emit(OpCodes.Call, target);
            if (refReturn)
                il.Emit(OpCodes.Call, typeof(NativeMethods).GetMethod("Ref", BindingFlags.Static | BindingFlags.NonPublic));
            LocalBuilder result = returnType == typeof(void) ? null : il.DeclareLocal(returnType);
            if (result != null)
                il.Emit(OpCodes.Stloc, result);
            il.Emit(OpCodes.Ldloc, mark);
            il.Emit(OpCodes.Call, typeof(NativeMethods).GetMethod("LeaveNative", BindingFlags.Static | BindingFlags.NonPublic));
            if (result != null)
                il.Emit(OpCodes.Ldloc, result);
            il.Emit(OpCodes.Ret);

            Delegate function = adapter.CreateDelegate(DelegateReflectionEmit(adapter));
            delegates.Add(function);
            return Marshal.GetFunctionPointerForDelegate(function);
        }

        internal Delegate GetDelegateFor(MethodInfo targetMethod)
        {
            return Delegate.CreateDelegate(DelegateReflectionEmit(targetMethod), targetMethod);
        }
    }
}

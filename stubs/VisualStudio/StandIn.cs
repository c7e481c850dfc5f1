// Stand-in for Visual Studio's automation objects (not Visual Studio itself): a transparent proxy,
// cast to an EnvDTE or CommandBars interface, hands each call by member name ("get_Name",
// "set_Name", "Item", ...) to a function, so that no class implements those interfaces whole.
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace VisualStudio
{
    public class StandIn : RealProxy
    {
        readonly object model;
        readonly Func<string, object[], object> answer;

        public StandIn(Type type, object model, Func<string, object[], object> answer) : base(type)
        {
            this.model = model;
            this.answer = answer;
        }

        public static object Make(Type type, object model, Func<string, object[], object> answer)
        {
            return new StandIn(type, model, answer).GetTransparentProxy();
        }

        // The object of the host that a proxy stands for.
        public static T ModelOf<T>(object proxy)
        {
            return (T)((StandIn)RemotingServices.GetRealProxy(proxy)).model;
        }

        public static Exception Unknown(string member)
        {
            return new NotImplementedException(member);
        }

        public override IMessage Invoke(IMessage message)
        {
            var call = (IMethodCallMessage)message;
            try
            {
                return new ReturnMessage(answer(call.MethodName, call.Args), call.Args, call.ArgCount, call.LogicalCallContext, call);
            }
            catch (Exception e)
            {
                return new ReturnMessage(e, call);
            }
        }
    }
}

/*
 * Creates a Component from its type name through reflection and sets its User to the given name.
 */
using System;

using Welririx.Core.Worker;

namespace Welririx.Core
{
  public static class ServerApplication
  {
    public static Component NewComponent(string typeName, string user)
    {
      Component comp = (Component)Activator.CreateInstance(Type.GetType(typeName));
      comp.User = user;
      return comp;
    }
  }
}

/*
 * Computes an integer feature pattern for a list of OlItem by running an embedded Python script
 * under IronPython. The async entry point moves the work to the thread pool. Each call creates its
 * own engine and scope, runs the script, and builds an OloEvaluater object from it, so no Python
 * state is shared between calls.
 */
using IronPython.Hosting;
using IronPython.Runtime;
using Microsoft.Scripting.Hosting;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DraveLio.Interfaces.V1.OLO
{
    public class OloEvaluator
    {
        /// <summary>
        /// Work runs through Task.Run, so any exception from the script surfaces when the returned
        /// task is awaited.
        /// </summary>
        public static Task<List<int>> GetFeaturePatternAsync(List<OlItem> listOfOlItems, string seriennummer)
        {
            return Task.Run(() =>
             {
                 return OloEvaluator.getFeaturePattern(listOfOlItems, seriennummer);
             });
        }

        private static List<int> getFeaturePattern(List<OlItem> listOfOlItems, string seriennummer)
        {
            var engine = Python.CreateEngine();
            var scope = engine.CreateScope();

            // The script must define a callable OloEvaluater whose instances provide
            // generateFeaturePattern.
            engine.Execute(Resources.PythonScriptFeatues, scope);
            dynamic olo_evaluater_instance = scope.GetVariable("OloEvaluater");

            dynamic olo_evaluater = olo_evaluater_instance();
            // The items are copied into an IronPython list and then handed to the script as an
            // array.
            var list = new List();
            foreach (OlItem item in listOfOlItems)
            {
                list.append(item);
            }
            dynamic device_feature_pattern = olo_evaluater.generateFeaturePattern(list.ToArray());
            var result = new List<int>();

            // Each element the script returns must convert to int, or the loop throws.
            foreach (int device_feature in device_feature_pattern)
            {
                result.Add(device_feature);
            }

            return result;
        }
    }
}

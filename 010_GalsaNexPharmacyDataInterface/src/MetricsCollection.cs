using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

namespace GalsaNex.Pharmacy.DataInterface
{
    /// <summary>
    /// Times the steps of one piece of work: Add starts a named step (ending the one running),
    /// Stop ends it, and ToString lists each step with its milliseconds, for the trace log.
    /// </summary>
    public class MetricsCollection
    {
        private readonly string _name;
        private readonly List<KeyValuePair<string, long>> _steps = new List<KeyValuePair<string, long>>();
        private readonly Stopwatch _total = Stopwatch.StartNew();
        private readonly Stopwatch _step = new Stopwatch();
        private string _currentStep;

        public MetricsCollection(string name)
        {
            _name = name;
        }

        public void Add(string stepName)
        {
            Stop();
            _currentStep = stepName;
            _step.Restart();
        }

        public void Stop()
        {
            if (_currentStep != null)
            {
                _step.Stop();
                _steps.Add(new KeyValuePair<string, long>(_currentStep, _step.ElapsedMilliseconds));
                _currentStep = null;
            }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}: {1} ms", _name, _total.ElapsedMilliseconds);
            foreach (var step in _steps)
                sb.AppendFormat("\r\n    {0}: {1} ms", step.Key, step.Value);
            if (_currentStep != null)
                sb.AppendFormat("\r\n    {0}: {1} ms (running)", _currentStep, _step.ElapsedMilliseconds);
            return sb.ToString();
        }
    }
}

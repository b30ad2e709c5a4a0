/*
 * Progress bar state for USB communication: methods set the maximum, value and visibility, and
 * properties read back the counter, display text and timing.
 */
namespace DraveLio.Interfaces.V1.UsbCom
{
  public interface IProgressBarModel
  {
    float CounterProgress { get; }
    bool IsProgressBarVisible { get; }
    int Maximum { get; }
    bool IsRadBusyIndeterminate { get; set; }
    void SetMaximum(int maximum);
    int ProgressValue { get; }
    string ProgressValueDisplay { get; }
    double TimeSecond { get; set; }
    string UpdatingLabel { get; set; }
    void SetProgressValue(int currentValue);
    void SetVisible(bool visible);
  }
}

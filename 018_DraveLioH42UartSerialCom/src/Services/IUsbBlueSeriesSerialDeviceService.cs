namespace DraveLio.H42UartSerialCom.Services
{
    using DraveLio.H42UartSerialCom.Models;
    using DraveLio.Interfaces.V1.ComUSB;
    using DraveLio.Interfaces.V1.Enums;
    using DraveLio.Interfaces.V1.BrarerixServices;
    using DraveLio.Interfaces.V1.H42Device;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    /// <summary>
    ///     Интерфейс <see cref="IUsbBlueSeriesSerialDeviceService" />
    /// </summary>
    public interface IUsbBlueSeriesSerialDeviceService
    {
        /// <summary>
        ///     Последовательный порт
        /// </summary>
        BrarerixSerialPort SerialPort { get; }

        /// <summary>
        ///     Проверка доступности обновления прошивки устройства
        /// </summary>
        /// <param name="dialogWorkspace"></param>
        /// <returns></returns>
        FirmwareProperties DeviceFirmwareAvailabilityChecks(EDialogWorkspace dialogWorkspace);

        /// <summary>
        ///     Обновление прошивки устройства
        /// </summary>
        /// <param name="dialogWorkspace"></param>
        /// <returns></returns>
        Task<CounterCommands> DoSerialDeviceFirmwareUpdatesAsync(EDialogWorkspace dialogWorkspace);

        /// <summary>
        /// Same signature and return type as DoSerialDeviceFirmwareUpdatesAsync; the two are
        /// separate members, so an implementation may route each differently for the same
        /// workspace.
        /// </summary>
        Task<CounterCommands> DoUpdateCurrentFirmwareAsync(EDialogWorkspace dialogWorkspace);

        /// <summary>
        ///     Получение списка команд для выполнения шага «Стартовый пакет» при <b>успешно</b>
        ///     считанной версии прошивки устройства
        /// </summary>
        /// <returns>Список команд для выполнения шага «Стартовый пакет»</returns>
        List<IRecordCmd> GetListValidChargeCommand_1_1();

        /// <summary>
        /// Counterpart of GetListValidChargeCommand_1_1, whose summary limits it to a successfully
        /// read firmware version; this member takes no input either, so any variation comes from
        /// the implementing service's own state.
        /// </summary>
        List<IRecordCmd> GetCommand_1_2();

        /// <summary>
        ///     Получение списка команд для выполнения шага «Запрос идентификатора устройства»
        /// </summary>
        /// <returns>Список команд для выполнения шага «Запрос идентификатора устройства»</returns>
        List<IRecordCmd> GetSerialUsbDeviceIdCommand_1_3();

        /// <summary>
        ///     Получение списка команд для выполнения шага «Отправка строк S-Record»
        /// </summary>
        /// <returns>Получить список команд для выполнения шага «Отправка строк S-Record»</returns>
        List<IRecordCmd> GetSRecordCommand_2_2(List<SRecordFormatted> sRecords);

        /// <summary>
        /// Two overloads share this name: one keyed by workspace returning H42DeviceInfo, one
        /// taking an H42DeviceManager returning H42DeviceDto; each pairs its result with a flag in
        /// the tuple.
        /// </summary>
        Task<Tuple<H42DeviceInfo, bool>> IsNewFirmwareUpdatesAvailableAsync(EDialogWorkspace dialogWorkspace);

        Task<Tuple<H42DeviceDto, bool>> IsNewFirmwareUpdatesAvailableAsync(H42DeviceManager deviceManager);

        /// <summary>
        ///     Отправка команды Ping
        /// </summary>
        Task<PingResponse> PingAsync();

        /// <summary>
        /// Sends the given list as built by the Get*Command methods; the task completes without a
        /// result value.
        /// </summary>
        Task

            SendCommandToSerialDeviceAsync(
                List<IRecordCmd> commandsList);
    }
}

using System;
using System.Collections.Generic;

namespace FileUP.Classes
{
  /// <summary>
  /// Utilitário para enumerar scanners TWAIN/WIA conectados e obter seus números de série.
  /// </summary>
  public class TwainScanner
  {
    /// <summary>
    /// Retorna todos os scanners conectados com suas informações.
    /// </summary>
    public static List<ScannerInfo> GetConnectedScanners() {
      List<ScannerInfo> scanners = new List<ScannerInfo>();
      
      // Any COM failure stops enumeration, and scanners added before it are still returned.
      try {
        Type deviceManagerType = Type.GetTypeFromProgID("WIA.DeviceManager");
        // Null when WIA automation is not registered, which gives an empty list rather than an
        // error.
        if (deviceManagerType == null) return scanners;

        dynamic deviceManager = Activator.CreateInstance(deviceManagerType);
        dynamic deviceInfos = deviceManager.DeviceInfos;

        // WIA collections are indexed from 1.
        for (int i = 1; i <= deviceInfos.Count; i++) {
          dynamic deviceInfo = deviceInfos[i];
          int deviceType = (int)deviceInfo.Type;
          
          if (deviceType == 1) { // DeviceType 1 = Scanner
            string name = string.Empty;
            string deviceId = string.Empty;
            string serial = string.Empty;

            try { deviceId = (string)(deviceInfo.DeviceID?.ToString() ?? string.Empty); } catch { }
            
            // Tenta ler propriedades via WIA
            try {
              dynamic iProps = deviceInfo.Properties;
              for (int p = 1; p <= iProps.Count; p++) {
                dynamic prop = iProps[p];
                int propId = (int)prop.PropertyID;
                
                if (propId == 7) { // Name
                  name = (string)(prop.Value?.ToString() ?? string.Empty);
                } else if (propId == 3 && string.IsNullOrEmpty(deviceId)) {
                  // Property 3 is used only when DeviceID gave no id.
                  deviceId = (string)(prop.Value?.ToString() ?? string.Empty);
                }
              }
            } catch { }

            // Tenta ler número de série a partir das propriedades do dispositivo conectado
            if (string.IsNullOrEmpty(serial)) {
              // Connects to the device, which can be slow. Any failure yields an empty serial.
              serial = TryGetSerialFromDevice(deviceInfo);
            }

            // Fallback: extrai serial do DeviceID
            if (string.IsNullOrEmpty(serial) && !string.IsNullOrEmpty(deviceId)) {
              serial = ExtractSerialFromDeviceId(deviceId);
            }

            scanners.Add(new ScannerInfo {
              Name = name,
              DeviceID = deviceId,
              SerialNumber = serial
            });
          }
        }
      } catch { }
      
      return scanners;
    }

    /// <summary>
    /// Conecta ao dispositivo e procura uma propriedade cujo nome contenha "Serial",
    /// retornando seu valor.
    /// </summary>
    private static string TryGetSerialFromDevice(dynamic deviceInfo) {
      try {
        dynamic device = deviceInfo.Connect();
        dynamic props = device.Properties;
        for (int p = 1; p <= props.Count; p++) {
          dynamic prop = props[p];
          string propName = string.Empty;
          try { propName = (string)(prop.Name?.ToString() ?? string.Empty); } catch { }
          
          if (propName.IndexOf("Serial", StringComparison.OrdinalIgnoreCase) >= 0) {
            string val = (string)(prop.Value?.ToString() ?? string.Empty);
            if (!string.IsNullOrEmpty(val)) return val;
          }
        }
      } catch { }
      return string.Empty;
    }

    /// <summary>
    /// Extrai possível serial number de uma string de DeviceID de impressora/scanner.
    /// Usa o último segmento do DeviceID separado por '\'.
    /// </summary>
    private static string ExtractSerialFromDeviceId(string deviceId) {
      if (string.IsNullOrEmpty(deviceId)) return string.Empty;
      
      string[] parts = deviceId.Split('\\');
      if (parts.Length < 1) return string.Empty;

      // For example, "USB\VID_04A9&PID_1234\ABC123" gives "ABC123". Segments wrapped in braces, or
      // shorter than 4 or longer than 50 characters, give an empty string.
      string lastPart = parts[parts.Length - 1];
      
      // Se parece ser serial (tamanho razoável e não é um GUID entre chaves)
      if (!string.IsNullOrEmpty(lastPart) && 
          lastPart.Length >= 4 && lastPart.Length <= 50 && 
          !lastPart.StartsWith("{") && !lastPart.EndsWith("}")) {
        return lastPart;
      }
      
      return string.Empty;
    }

    /// <summary>
    /// Valida se um scanner com o serial informado está conectado via TWAIN/WIA.
    /// </summary>
    public static bool ValidateScanner(string expectedSerial) {
      // No expected serial means no restriction, so it returns true without enumerating.
      if (string.IsNullOrEmpty(expectedSerial)) return true;
      
      List<ScannerInfo> scanners = GetConnectedScanners();
      // Accepts an exact serial match ignoring case, or the serial appearing anywhere in the
      // DeviceID.
      foreach (ScannerInfo info in scanners) {
        if (!string.IsNullOrEmpty(info.SerialNumber) && 
            info.SerialNumber.Equals(expectedSerial, StringComparison.OrdinalIgnoreCase)) {
          return true;
        }
        // Tenta match parcial no DeviceID
        if (!string.IsNullOrEmpty(info.DeviceID) && 
            info.DeviceID.IndexOf(expectedSerial, StringComparison.OrdinalIgnoreCase) >= 0) {
          return true;
        }
      }
      return false;
    }
    
    /// <summary>
    /// Retorna string formatada com os scanners e seus seriais.
    /// </summary>
    public static string GetScannersInfoText() {
      List<ScannerInfo> scanners = GetConnectedScanners();
      // An empty list gives a fixed message instead of an empty string.
      if (scanners.Count == 0) return "Nenhum scanner encontrado.";
      
      string result = string.Empty;
      for (int i = 0; i < scanners.Count; i++) {
        ScannerInfo s = scanners[i];
        result += string.Format("Scanner {0}:\r\n", i + 1);
        result += "  Nome: " + s.Name + "\r\n";
        result += "  Serial: " + (string.IsNullOrEmpty(s.SerialNumber) ? "(não disponível)" : s.SerialNumber) + "\r\n";
        result += "  DeviceID: " + s.DeviceID + "\r\n\r\n";
      }
      return result;
    }
  }
}

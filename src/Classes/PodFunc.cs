using System;

namespace windows_podutility.Classes
{
    public enum PodCommand
    {
        CMD_UART_TEST_CLEAN = -4,
        CMD_UART_TEST = -3,
        CMD_R1 = -2,
        CMD_UART_W = -1,
        CMD_IMAGE_BOOT = 1,
        CMD_IMAGE_CONSOLE = 2,
        CMD_ERASE_FLASH = 3,
        CMD_ERASE_EMMC = 4,
        CMD_PRODUCTION_MODE = 5,
        CMD_READ_MAC = 6,
        CMD_WRITE_MAC = 7,
        CMD_WRITE_MAC_PIO = 8,
        CMD_READ_SERIAL_NUMBER = 9,
        CMD_WRITE_SERIAL_NUMBER = 10,
        CMD_WRITE_SERIAL_NUMBER_PIO = 11,
        CMD_R2 = 12,
        CMD_ERASED_NAND = 13,
        CMD_IMAGE_BOOT_V2 = 14,
        CMD_UWB_DDR = 15,
        CMD_VERIFY_ROOTFS = 16,
        CMD_ERASED_emmc = 17,
        CMD_QUERY_EMMC_BAD_BLOCNUM = 18,
        CMD_QUERY_EMMC_PARTITION_SIZE = 19,
        CMD_QUERY_EMMC_CID = 20,
        CMD_QUERY_EMMC_CSD = 21,
        CMD_QUERY_EMMC_EXCSD = 22,
        CMD_ERASED_EMMC_BOOTPARTITION = 23,
        CMD_ERASED_EMMC_USER = 24,
        CMD_EMMC_BOOTCOMP = 25,
        CMD_IMAGEBOOT_NO_BACKUP_MAC = 26,
        CMD_WRITE_FACTORY_KEY = 27,
        CMD_ERASE_BLOCK = 28,
        CMD_ERASE_CHIP = 29,
        CMD_CHECK_SPINOR_INFO = 30,
        CMD_READ_SPINOR_PARAMETER = 31,
        CMD_RSA_WRITE_BLOCK = 32,
        CMD_RSA_WRITE_PIO = 33,
        CMD_END = 34,
        CMD_EMMC_PRODUCTION_MODE = 35,
        CMD_WRITE_CE = 36,
        CMD_WRITE_CE5 = 37,
        CMD_WRITE_VD = 38,
        CMD_WRITE_BT_ADDR = 39,
        CMD_WRITE_BT_CALIB = 40,
        CMD_WRITE_BT_LOG = 41
    }

    public class PodFunc
    {
        public static string GetEnumNameFromValue(int value) => Enum.GetName(typeof(PodCommand), value);
        public static PodCommand GetEnumValueFromInt(int value) => (PodCommand)Enum.ToObject(typeof(PodCommand), value);
    }
}

/*
 * Common settings each stored configuration exposes: id, name, kind and logging switch.
 */
using System;

namespace AutoFtp.Model
{
    public interface IConfiguration
    {
        int Id { get; set; }
        String Name { get; set; }
        ConfigurationType Type { get; set; }
        bool LogEnabled { get; set; }
    }
}

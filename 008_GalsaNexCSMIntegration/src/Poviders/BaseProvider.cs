/*
 * Registers, once per process, the ExpressMapper conversions between NodaTime LocalDateTime and
 * DateTime that derived providers rely on; callers invoke RegisterMappings before registering
 * their own maps.
 */
using ExpressMapper;
using NodaTime;
using GalsaNex.CSMIntegration.Utils;
using System;

namespace GalsaNex.CSMIntegration.Poviders
{
    public abstract class BaseProvider
    {
        private static readonly object lock_obj = new Object();
        private static bool _mappingRegistered = false;

        static BaseProvider()
        {
            
        }

        protected static void RegisterMappings()
        {
            if(!_mappingRegistered)
            {
                lock(lock_obj)
                {
                    // Rechecked under the lock so two threads that both pass the first check still
                    // register the conversions only once.
                    if(!_mappingRegistered)
                    {
                        Mapper.RegisterCustom<LocalDateTime, DateTime>(src => src.ConvertLocalDTToUnspecified());
                        Mapper.RegisterCustom<DateTime, LocalDateTime>(src => src.ConvertUnspecifiedToLocalDT());

                        _mappingRegistered = true;
                    }
                }
            }
        }
    }
}

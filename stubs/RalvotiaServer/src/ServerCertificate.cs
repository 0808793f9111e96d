// Stand-in for the certificate of the pharmacy's HL7 message broker (see MessageBroker): a self-signed
// certificate for 127.0.0.1 with its key (PKCS#12, no password), made for this stand-in only.
namespace RalvotiaServer
{
    internal static class ServerCertificate
    {
        public const string Pfx =
            "MIIJSQIBAzCCCQ8GCSqGSIb3DQEHAaCCCQAEggj8MIII+DCCA68GCSqGSIb3DQEHBqCCA6AwggOcAgEAMIIDlQYJKoZIhvcNAQcB" +
            "MBwGCiqGSIb3DQEMAQMwDgQIKviCcmIBYpQCAggAgIIDaKkhVvOXzrvzC0ELA+EKrfbjqr6UwQmyOe/nmuXKw4r8Ci7EL7asNsGb" +
            "g9MgaxdMcnQC4TFYeH9nM/yv3AT7bImQetfhIJN2eyHpGq5E6tVJ0eX/zKXBwMNqZEgSRUWn4wERCSfoQ202+2d/3ouqUeKG4x+7" +
            "u+Z5laWCx0s5Qg+xw0P5u9eVauLJX0BLSm1he0ZjYm/AC2NoL4IziaCr1rpFNNYJZLRYxTwro9u/va9AbSo9ZowMnEeCTqMNz6vx" +
            "AE4rDPubJ0WTaL5wq64TnKhZJ4Sg5HY0Ixv/FjXb2xnssNTArcSKqWj8CwySUaQKPjp0ZrsDpLfvy7qeAYO7T6aaE8Qd7ZG1KdpJ" +
            "4k4ZYnB1RlVWScGZfDK03xQTt1bGwSVxE2BxMUTO4JheW7mN8OuBezh1lsIwF9XMrmluBdCmsg7m/sTmmh2mfKpCb+nASWD1avNw" +
            "bEvFYCz3ot/QPUQuNlADzscVaQtlvaIZ6RoAvFcoPCTZ5tdzFe1yxvs4MTvORvbGpC/G2vNsBAXHoJlxNpSCnjLjqIGM7pJylM8z" +
            "O5pyCTkouILbi4fftMCYCB93n+gGraoylcTRg1CiCXDwKmgxg4HHQsItZXaT4Y+rZ73fCtGG8ugqp1JbN7k0VVsHxGzYSIgn8xRO" +
            "efCE1n+w+BU2j02sqQh7+HtUzt5DrVn1meIqrLIjTfEj4LbyH5IR3qcpU1EpC4v5J6IeasjCiN8xiH3FDkoA7ZLKDXaDhyZbvA+r" +
            "hzcRRZNZRnu7bfhgaMN8tUaG8T99Ci7n+wFF1OlWEHX7YLoZXBrsNJyvw4Se4uKnKy9rGAR5RbrcYp4KltetVfR3QSkMJfBooz5P" +
            "gazGhQS6bMLU1zgvhtG+qL6BoK5g0yIJ7zYl4iMephsRbqTk929u23d/0QGKSb/dO+j0cGNAzBsUYmf9G2yxCJhRxnhZ3q2a0+9V" +
            "YkVKejJnwwyygwiuePLW0oC4Ii2G594Y5ovXTagIvScurQ7uf0fFTDC0Rkuv0JgdXtDlDYMjIaz/jnsurxvctuhSCwHUBznJt1Qu" +
            "JKGOdCfLi1QVJZu2gc1SmyE7qmTVkqeQ3c01FXc5O1dAiev9Injca7QUrJ2S4Ee/G2qw0RK2okSSsuWJ84VwYXBR4q9DOkSkzRZn" +
            "HhwLR7ZZMIIFQQYJKoZIhvcNAQcBoIIFMgSCBS4wggUqMIIFJgYLKoZIhvcNAQwKAQKgggTuMIIE6jAcBgoqhkiG9w0BDAEDMA4E" +
            "CMN5sxBCIKDuAgIIAASCBMjicnVhbUpQ9F7mscz41NbG985iJStqboChoY0dxIjKVAEIOVreb2HB7e79Qln5wLFGu1BJiHZiVh3X" +
            "QBzfBLTE2AIxk+mESb7IE758hS375kFflt0UI58lpP1LqbStLRdAMRmURStwOY8Ods2UDDVWnsb5SCWMACpzHS22rLiSbrF/G65S" +
            "cS07qwhFKcWChqkNzLDHGRoyRZI3bFsK3sHzA5kO5ZtsNjbMuhLMJ2d3USgkdiMp6HabTFC1JMEKHCXhatRp7Eo45uR+cLLJH1Wb" +
            "uuttXWr0/tWGuFVTk7FNvSHIqLu8IV5zQGaT5XwCnDvQ9ElP7+t6jqh83zJwLbJWqYdyryqAOXVNz2c4Ku2Mil2zty6xngS+eYqk" +
            "S8twdjEntrQMIYFhHqv94bvCfXAEU2T7YXFBsNy8GTbvPm1hnjy2LJtuA4MhdW/NCKU38msy1v0YdRuZ3EQ5NBcSM2L/WNsAW0Sj" +
            "8N1rod8x3BCEXZsyMuAD9evasvWnvA/xHL56IsmKEnUV/4MqWJSTvkp5GNQ+8okMeOjMC/9JzzU1pqKU7SIfagnZD/YPW9NmcKqY" +
            "CyBVZxH5tVFrAto34z06dMflECIVa0+lljpOTB3A/Bgk6cYMVZl1xmgjmuRBsH+oRpZMFcIvEUrQzS2HuyUs/R4wZyjiCYMgvB+8" +
            "r2XxwBMfFhIHUocF6ZkJ5AGcYVnOVyQol3FTeGZ+1XikOvtwDw2JG40ThhyQkxa8b2GLlfGL/6vSFFcltb7+8wHblIdThduisg0Z" +
            "qPmZS+4TTStwc9UXf3BBOHgTuPyLV9UJWNInMzqQpRmuUivvgGsaFHCui4TLoAD8uCNy2dMA9jJrteubhD/kghmJUV1fQxbN9ry7" +
            "u2My8mX5XxdajKH8kY+0BAnPqVneq5GV4mKpqeGjRs4RoRCQhzDxz+WFiJlgU/K1gvrR97xkPAEHi3pf714OCDgDjFXDKZkitYiu" +
            "dwV8zdoRDc8SWDddDS5FgzryecfWOMy6zFUyDdoZGLfAIY+AX6L3LHmB+KCvX2darKXx/0JrZmr8/F+zbRd0BAfeKYubCsiepdrE" +
            "+IdKSntnNySYDoQIa+zcjSrcbr1HJDj6RB6B8XpRBxFNZnU6eXJODYFVs9d+CZv1Zr7zPcYNnHla83Pc0ehJpR17s8LYdzmdhY8R" +
            "e31XlxvyCfPEfT2nzkPWKl2wVGWihuVwOcVVyubW5aRGaGC0CELJh8rKGg25lXYreFFBjGt5mGMzcTUJjiZy4yH6fJJCN8DtLquO" +
            "ZhBImPJkOyOCZgX6U6p2h6vgzWOqgCpfBLjJVMEUSURY4Uh12gcuCTcWaR/ljGbc5gIqkcUXOW3Jbq1aLv3CP6t9m9FG3/l4az73" +
            "QWB/ZWOur71oQowZC9J59xvYw6e/w/0fcy5M3GHtrZS0mbGe4nsSX/6vCQDxhVBo7O72F9PaqvCseZs3/GhPybVnqKU9cGF+wXPw" +
            "A5iook9NYLt6feW9YIjRy/hoR96QPj7QaLYSuAhhjqUhE52ZXzxBtmtq/eynqTBPPCmgq8IFWvNG6+SmTKr0a7hQ/y+ZdrPaMz3K" +
            "X861+YMyJCTlboRZzptStG7ifIP1e9kcd7GDoSEBW+mw+7DU60rTY5cxJTAjBgkqhkiG9w0BCRUxFgQU4f7CHW+th0/Zot7BGT0r" +
            "f8Jn7pAwMTAhMAkGBSsOAwIaBQAEFJt7R3xsVxwASRm9inyEsWJRG2N4BAgu7zCLE0objwICCAA=";
    }
}

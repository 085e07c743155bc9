namespace LiquidTechnologies.Runtime.Net35 { }

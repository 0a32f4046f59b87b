// Тесты с окнами и общим реестром схем мешают друг другу под Mono: классы выполняются по очереди
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
